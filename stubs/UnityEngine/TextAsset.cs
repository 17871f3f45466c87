// Stand-in for UnityEngine.TextAsset: a text or binary file loaded from Resources or an AssetBundle.
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] m_bytes;

		internal TextAsset(string name, byte[] bytes)
		{
			this.name = name;
			m_bytes = bytes;
		}

		public byte[] bytes { get { return (byte[])m_bytes.Clone(); } }
		/// <summary>The file as UTF-8 (a byte-order mark is dropped).</summary>
		public string text { get { return new UTF8Encoding(false).GetString(m_bytes).TrimStart('\uFEFF'); } }
	}
}
