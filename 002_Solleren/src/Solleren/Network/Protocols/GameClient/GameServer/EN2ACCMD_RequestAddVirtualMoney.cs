/*
 * Moves a request made of two unsigned identifiers and three signed amounts to and from bytes: the
 * identifiers first, then nAddValue, nCashPoints and nFreePoints. DefaultPack may put the protocol
 * ID first and stores the result in Data. DefaultUnpack reads the ID only when unpackID is true,
 * so that flag must match how the bytes were packed. It then records where reading stopped in
 * UnpackedIndex.
 */
using System; 
namespace Solleren.Network.Protocols.GameClient.GameServer
{ 
   public  class EN2ACCMD_RequestAddVirtualMoney: ProtocolBase 
   { 
       public uint uLoginID; 
       public uint uAccountID; 
       public int nAddValue; 
       public int nCashPoints; 
       public int nFreePoints; 
       
       public EN2ACCMD_RequestAddVirtualMoney() 
       { 
           ID = ProtocolID.EN2ACCMD_RequestAddVirtualMoney; 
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
           packer.Pack_uint32(uLoginID);   
           packer.Pack_uint32(uAccountID);   
           // nAddValue is signed, so a negative amount packs as it is. Nothing here bounds it or
           // relates it to the two point fields.
           packer.Pack_int32(nAddValue);   
           packer.Pack_int32(nCashPoints);   
           packer.Pack_int32(nFreePoints);   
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
           uLoginID        = Unpacker.Get_uint32();   
           uAccountID      = Unpacker.Get_uint32();   
           nAddValue       = Unpacker.Get_int32();   
           nCashPoints     = Unpacker.Get_int32();   
           nFreePoints     = Unpacker.Get_int32();   
       } 
   } 
} 
