/*
 * Pairs a one-byte update code with one DB_ITEM_DATA record and moves the pair between bytes and
 * fields. PackMembers writes the code and then the whole nested item. UnpackMembers reads them
 * back in that order and builds a new DB_ITEM_DATA for ItemData.
 */
using System; 
namespace Solleren.Network.Protocols.Structure
{ 
    public  class PushItem: ProtocolBase 
    {	
	    public enum UPDATETYPE
	    {
            DEFAULT         = 0,
            DB_UPDATE       = 1,
            CLIENT_UPDATE   = 2,
            ALL_UPDATE      = 3,
            DB_DELETE       = 4,
            CLIENT_DELETE   = 5,
            ALL_DELETE      = 6,
	    };
        /// <summary>
        /// Holds an UPDATETYPE value cast to a byte. All seven values, 0 to 6, fit, and the field
        /// accepts any other byte as well.
        /// </summary>
        public byte cUpdateType; 
        public DB_ITEM_DATA ItemData; 
        
        public PushItem() 
        { 
            ID = ProtocolID.PushItem; 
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
            packer.Pack_byte(cUpdateType);   
            packer.PackProtocolBase(ItemData);   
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
            cUpdateType = Unpacker.Get_byte();   
            ItemData = Unpacker.GetProtocolBase<DB_ITEM_DATA>();   
        } 
   } 
} 
