/*
 * Wraps an array of PushItem records for packing and unpacking. Packing hands the whole array to
 * PackArray after the base members. Unpacking builds a new PushItem array through
 * GetArray_ProtocolBase, and each element reads its own update code and item record.
 */
using System; 
using Solleren.Network.Protocols.Structure;
namespace Solleren.Network.Protocols.GameClient.GameServer
{ 
    public  class M2Cc_PushItems: ProtocolBase 
    { 
        public PushItem[] PushItems; 
        
        public M2Cc_PushItems() 
        { 
            ID = ProtocolID.M2Cc_PushItems; 
        } 
        
        public override void DefaultPack(bool packID) 
        { 
            BinaryPacker packer = new BinaryPacker(); 
            if(packID) 
            { 
                packer.PackU32((uint)ID); 
            } 
            PackMembers(ref packer); 
            Data = packer.GetBuffer(); 			
        } 
        public override void PackMembers(ref BinaryPacker packer) 
        { 
            base.PackMembers(ref packer);  
            packer.PackArray(PushItems);   
        } 
        
        public override void DefaultUnpack(byte[] UnpackData, bool unpackID) 
        { 
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData); 
            if(unpackID) 
            { 
                ID = (ProtocolID)unpacker.GetU32(); 
            } 
            UnpackMembers(ref unpacker); 
            UnpackedIndex = unpacker.Index; 
        } 
        public override void UnpackMembers(ref BinaryUnpacker Unpacker) 
        { 
            base.UnpackMembers(ref Unpacker);  
            // Unpacking replaces the PushItems reference with a newly read array rather than
            // filling an existing one.
            PushItems = Unpacker.GetArray_ProtocolBase<PushItem>();   
        } 
   } 
} 
