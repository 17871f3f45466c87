/*
 * Computes MD5 digests as lowercase hex strings from a byte array, an open stream, or a file path.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace Solleren.Utils {

public class Digest {
    public Digest(){}
    
    public static string Md5(byte[] bytes)
    {
        var md5 = new MD5CryptoServiceProvider();
        var data = md5.ComputeHash(bytes);
        var ret = "";
        for(int i=0;i<data.Length;++i){
            // Base-16 conversion gives lowercase and drops leading zeros, so padding turns 0x0a
            // into "0a"; 16 bytes give 32 characters.
            ret += Convert.ToString(data[i],16).PadLeft(2,'0');
        }
		return ret.PadLeft(32,'0');
	}

    public static string Md5(FileStream file)
    {
        var md5 = new MD5CryptoServiceProvider();
        var data = md5.ComputeHash(file);
        
        var buff = new StringBuilder();
        for(int i=0; i < data.Length; ++i) {
            buff.Append(Convert.ToString(data[i],16).PadLeft(2,'0'));
        }
        return buff.ToString();
    }

    /// <summary>
    /// Returns null for a missing file; the stream is closed once the hash is computed.
    /// </summary>
    public static string Md5(string path)
    {
        if(File.Exists(path)) {
            using(var fs = new FileStream(path,FileMode.Open)){
                return Md5(fs);
            }
        }
        return null;
    }
}

}
