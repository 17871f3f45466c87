/*
 * Console sub-commands that disable the FPS, memory-usage and vertex-count display components on
 * the GameMainObject object, one at a time or all together. Each property finds that object by
 * name on every access, so a missing object or component throws when the sub-command runs.
 */
using Solleren.Debug.Commands.Helpers;
using UnityEngine;


namespace Solleren.Debug.Commands
{
    public class HideCommand : SubCommandSupporter
    {
        private FPSDisplay Fps
        {
            get { return GameObject.Find("GameMainObject").GetComponent<FPSDisplay>(); }
        }


        private MemoryUsageDisplay MemoryUsage
        {
            get { return GameObject.Find("GameMainObject").GetComponent<MemoryUsageDisplay>(); }
        }

        private VertexCountDisplay VertexCount
        {
            get { return GameObject.Find("GameMainObject").GetComponent<VertexCountDisplay>(); }
        }

        public void DoAll()
        {
            Fps.enabled = false;
            MemoryUsage.enabled = false;
            VertexCount.enabled = false;
        }

        public void DoFps()
        {
            Fps.enabled = false;
        }

        public void DoMemory()
        {
            MemoryUsage.enabled = false;
        }

        public void DoVertex()
        {
            VertexCount.enabled =false;
        }
    }
}
