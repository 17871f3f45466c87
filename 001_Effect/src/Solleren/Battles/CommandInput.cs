/*
 * Holds one battle command's data: caster, skill and target ids, owner, action, several target ids
 * and an action order.
 */
namespace Solleren.Battles
{
    public class CommandInput
    {
        public uint CasterId { get; set; }
        public uint SkillId { get; set; }
        public uint Target { get; set; }

        public int OwnerId { get; set; }
        public int ActionId { get; set; }

        public int[] TargetIds { get; set; }
        public int ActionOrder { get; set; }
    }
}
