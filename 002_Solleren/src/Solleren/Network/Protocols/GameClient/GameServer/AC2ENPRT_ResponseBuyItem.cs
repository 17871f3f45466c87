/*
 * Moves five 32-bit values between a byte buffer and fields: two unsigned identifiers, then three
 * signed point counts. DefaultPack can put the protocol ID first, then PackMembers appends the
 * base members and these fields. DefaultUnpack follows the same steps in reverse: it reads the ID
 * only when asked, runs UnpackMembers, and keeps the unpacker's final Index in UnpackedIndex.
 */
using System; 
namespace Solleren.Network.Protocols.GameClient.GameServer
{ 
   public  class AC2ENPRT_ResponseBuyItem: ProtocolBase 
   { 
       public uint EndPointID; 
       public uint uLoginID; 
       public int nCastPoint; 
       public int nCashPoints; 
       public int nFreePoints; 
       
       public AC2ENPRT_ResponseBuyItem() 
       { 
           ID = ProtocolID.AC2ENPRT_ResponseBuyItem; 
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
           packer.Pack_uint32(EndPointID);   
           packer.Pack_uint32(uLoginID);   
           // nCastPoint and nCashPoints are separate fields on the wire, and UnpackMembers reads
           // all three counts back by position, so their order here must match it exactly.
           packer.Pack_int32(nCastPoint);   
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
           // UnpackedIndex marks where reading stopped in UnpackData once the last field is taken.
           UnpackedIndex = unpacker.Index; 
       } 
       public override void UnpackMembers(ref BinaryUnpacker Unpacker) 
       { 
           base.UnpackMembers(ref Unpacker);  
           EndPointID      = Unpacker.Get_uint32();   
           uLoginID        = Unpacker.Get_uint32();   
           nCastPoint      = Unpacker.Get_int32();   
           nCashPoints     = Unpacker.Get_int32();   
           nFreePoints     = Unpacker.Get_int32();   
       } 
   } 
} 
