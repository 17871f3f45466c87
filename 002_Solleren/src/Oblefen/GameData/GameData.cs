/*
 * Reads XML settings tables, from a cached asset bundle when one is stored under the setting key
 * and from Resources otherwise, and hands each parsed table to a static loader. LoadResourcesData
 * opens a reader over a file's text. LoadData turns that text into one Hashtable per element, and
 * LoadDataFromXML picks which tables to load from a role byte. Role 1 opens every file up front
 * and parses them on a worker thread that sets m_bLoadXmlEnd when done, while roles 2, 3, 5 and 11
 * load synchronously and set it before returning. ReloadDataFromXML reloads a single named table
 * for a role that is already running.
 */
using UnityEngine;
using System;
using System.Threading;
using System.IO;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using Ionic.Zlib;

namespace Oblefen.GameData
{
	public class GameData
	{
		/// <summary>
		/// Records one bit declared by a __name__ element. FlagName is the declaring element's
		/// alias-resolved name, which becomes the key of the summed mask in each row, and nFlag is
		/// the bit value parsed from hex.
		/// </summary>
		public class FlagData
		{
			public string FlagName;
			public uint nFlag;
		}

		/// <summary>
		/// Used as the bundle key, not as a path; load paths come from the prefix built in
		/// LoadDataFromXML.
		/// </summary>
		public const string SETTINGFOLDER = "setting";
		/// <summary>
		/// Set only after the last table has loaded. For role 1 the worker thread writes it, so
		/// callers poll it rather than relying on LoadDataFromXML's return. Role 0 and unmatched
		/// roles never set it.
		/// </summary>
		public bool m_bLoadXmlEnd;
		/// <summary>
		/// LoadResourcesData only looks up the SETTINGFOLDER key, so adding or removing that entry
		/// switches every later load between the bundle and Resources.
		/// </summary>
		public static SortedDictionary<string, AssetBundle> g_DownloadAssetBundle = new SortedDictionary<string, AssetBundle>();
		public static readonly GameData Instance = new GameData ();

		public GameData ()
		{
		}
		
		/// <summary>
		/// Clears every cached bundle, so later loads read from Resources.
		/// </summary>
		public static void Staticinitialize ()
		{
			g_DownloadAssetBundle.Clear ();
		}
		
		/// <summary>
		/// Drops one bundle; passing SETTINGFOLDER reverts settings loads to Resources, and an
		/// absent name changes nothing.
		/// </summary>
		public static void Staticinitialize (string Name)
		{
			g_DownloadAssetBundle.Remove (Name);
		}
		
		public	XmlTextReader LoadResourcesData (string filename)
		{
			AssetBundle   assetbundle = null;
			TextAsset textAsset;
			
			if (g_DownloadAssetBundle.TryGetValue (SETTINGFOLDER, out assetbundle)) {
				// Bundle entries keep the .xml extension, so "setting/item" is looked up as
				// "setting/item.xml", while Resources.Load takes the path without it.
				textAsset = assetbundle.Load (filename + ".xml") as TextAsset;
			} else {
				textAsset = Resources.Load (filename) as TextAsset;
			}
			
			XmlTextReader reader = new XmlTextReader (new StringReader (textAsset.text));
			// With no resolver, DTD or external entity references in the file are not fetched.
			reader.XmlResolver = null;
			return reader;
		}

		/// <summary>
		/// Turns one XML table into a list of rows, one Hashtable per element that stores at least
		/// one plain attribute. DEFINE, ALIAS and flag declarations only set lookup state for later
		/// elements of the same file and never become rows. That state is not kept between calls,
		/// and the reader is disposed on return.
		/// </summary>
		public List<Hashtable> LoadData (XmlTextReader reader)
		{
			List<Hashtable>	dArray = new List<Hashtable> ();

			using (reader) {
				Hashtable	defined = new Hashtable ();
				Hashtable	alias = new Hashtable ();
				Hashtable   flagData = new Hashtable ();
				FlagData	flagValue;

				while (reader.Read ()) {
					if (reader.NodeType != XmlNodeType.Element)
						continue ;
			
					Hashtable	data = new Hashtable ();
					Hashtable	flagMask = new Hashtable ();

					if (reader.Name == "DEFINE") {
						while (reader.MoveToNextAttribute ()) {
							// Maps a symbolic value to its replacement; a repeated name throws
							// from Hashtable.Add.
							defined.Add (reader.LocalName, reader.Value);
						}
					} else if (reader.Name == "ALIAS") {
						while (reader.MoveToNextAttribute ()) {
							// Stored reversed: the attribute value is the name used in the file,
							// and the attribute name is the key that rows get.
							alias.Add (reader.Value, reader.LocalName);
						}
					} else {
				
						string xmlName = reader.Name;

						// Hashtable's indexer yields null for a missing key, so an unaliased name
						// stays as written.
						if (alias [xmlName] != null)
							xmlName = Convert.ToString (alias [xmlName]);
				
						while (reader.MoveToNextAttribute ()) {
					
							string name = reader.LocalName;
							string value = reader.Value;
					
							// A flag declaration takes its bit in hex from the attribute after
							// __name__, whatever that attribute is called, e.g. "10" gives 16. The
							// break skips the element's remaining attributes. If nothing follows
							// __name__, no flag is declared.
							if (name == "__name__") {
								if (reader.MoveToNextAttribute ()) {
									flagValue = new FlagData ();
									flagValue.FlagName = xmlName;
									flagValue.nFlag = Convert.ToUInt32 (reader.Value, 16);
									flagData.Add (value, flagValue);
								}
								break;
							}

							// Only values are looked up in DEFINE, one level deep; the replacement
							// is not resolved again.
							if (defined [value] != null)
								value = Convert.ToString (defined [value]);
					
							if (alias [name] != null)
								name = Convert.ToString (alias [name]);
					
					   
							// A declared flag set to "1" is folded into its group's mask instead
							// of being stored. Any other value, such as "0", is stored as an
							// ordinary string field under the flag's name.
							if (flagData [ name ] != null && value == "1") {
								FlagData fl = (FlagData)flagData [name];
								if (flagMask [fl.FlagName] == null) {
									flagMask.Add (fl.FlagName, fl.nFlag);
								} else {
									// Example: flags A=1 and B=4, both declared by element X and
									// both set to "1", leave X=5 in the mask.
									flagMask [fl.FlagName] = (uint)flagMask [fl.FlagName] + fl.nFlag;
								}
							} else {
								// Hashtable.Add throws if two attributes resolve to the same name
								// through aliases.
								data.Add (name, value);
							}
						}

						// Masks are attached only to rows that already have a plain field, so an
						// element holding nothing but flags is dropped. Mask values are uint,
						// while other values are strings.
						if (data.Count > 0) {
							foreach (object obj in flagMask.Keys) {
								data.Add (obj, flagMask [obj]);
							}
						}
					}
			
					if (data.Count > 0) {
						dArray.Add (data);
					}
				}
			}
			
			return dArray;
		}
		
		// file name without xml extension
		public List<Hashtable> LoadData (string filename)
		{			
			return LoadData (LoadResourcesData (filename));
		}

		/// <summary>
		/// Runs on the worker thread started for role 1. Dequeues must stay in exactly the order
		/// LoadDataFromXML enqueued them, because the readers carry no table name; the npctalk file
		/// feeds the event table.
		/// </summary>
		private void LoadDataTheard (System.Object obj)
		{
			Queue<XmlTextReader>	queue = obj as Queue<XmlTextReader>;

			_GAMEDATA_<_STRINGDATA_>.Load (LoadData (queue.Dequeue ()));
			_GAMEDATA_<_ITEMDATA_>.Load (LoadData (queue.Dequeue ()));
			_MAGICDATA_.Load (LoadData (queue.Dequeue ()));
			_EXPDATA_.Load (LoadData (queue.Dequeue ()));
			_ATTRIBDATA_.Load (LoadData (queue.Dequeue ()));
			_GAMEDATA_<_JOBDATA_>.Load (LoadData (queue.Dequeue ()));
			_MONSTERDATA_.Load (LoadData (queue.Dequeue ()));
			_GAMEDATA_<_AIEVENTDATA_>.Load (LoadData (queue.Dequeue ()));
			_STAGEDATA_.Load (LoadData (queue.Dequeue ()));
			_GAMEDATA_<_EVENTDATA_>.Load (LoadData (queue.Dequeue ()));
			_GAMEDATA_<_DROP_>.Load (LoadData (queue.Dequeue ()));
			_GAMEDATA_<_RESERVEDDATA_>.Load (LoadData (queue.Dequeue ()));
			_GAMEDATA_<_FILTERDATA_>.Load (LoadData (queue.Dequeue ()));
			_OBJECTDATA_.Load (LoadData (queue.Dequeue ()));
			_GAMEDATA_<_QUESTDATA_>.Load (LoadData (queue.Dequeue ()));
			_GAMEDATA_<_SHOPDATA_>.Load (LoadData (queue.Dequeue ()));
			_GAMEDATA_<_EXCHANGEDATA_>.Load (LoadData (queue.Dequeue ()));
			_GAMEDATA_<_INVITEGIFTDATA_>.Load (LoadData (queue.Dequeue ()));
			_GAMEDATA_<_PETDATA_>.Load (LoadData (queue.Dequeue ()));
			_GAMEDATA_<_ICONDATA_>.Load (LoadData (queue.Dequeue ()));

			m_bLoadXmlEnd = true;	
		}

	
		/// <summary>
		/// Role 1 always reads from "setting/". Other roles use SMP01_TW_SETTING when it is set and
		/// non-empty.
		/// </summary>
		public void LoadDataFromXML (byte cSvrType)
		{
			string prefix = null;

			if (cSvrType != 1)
				prefix = Environment.GetEnvironmentVariable ("SMP01_TW_SETTING");

			if (prefix == null || prefix == string.Empty)
				prefix = "setting/";

			// Role 0 loads only the set table and never sets m_bLoadXmlEnd.
			if (cSvrType == 0) {
				_GAMEDATA_<_SETDATA_>.Load (LoadData (prefix + "set"));
			} else if (cSvrType == 1) {
				// Files are opened here on the calling thread, so only parsing and the table loads
				// run on the worker. This method returns before they finish.
				Queue<XmlTextReader>	queue = new Queue<XmlTextReader> ();

				queue.Enqueue (LoadResourcesData (prefix + "string"));
				queue.Enqueue (LoadResourcesData (prefix + "item"));
				queue.Enqueue (LoadResourcesData (prefix + "magic"));
				queue.Enqueue (LoadResourcesData (prefix + "exp"));
				queue.Enqueue (LoadResourcesData (prefix + "attrib"));
				queue.Enqueue (LoadResourcesData (prefix + "job"));
				queue.Enqueue (LoadResourcesData (prefix + "monster"));
				queue.Enqueue (LoadResourcesData (prefix + "aievent"));
				queue.Enqueue (LoadResourcesData (prefix + "stage"));
				queue.Enqueue (LoadResourcesData (prefix + "npctalk"));
				queue.Enqueue (LoadResourcesData (prefix + "drop"));
				queue.Enqueue (LoadResourcesData (prefix + "reserved"));
				queue.Enqueue (LoadResourcesData (prefix + "filter"));
				queue.Enqueue (LoadResourcesData (prefix + "object"));
				queue.Enqueue (LoadResourcesData (prefix + "quest"));
				queue.Enqueue (LoadResourcesData (prefix + "shop"));
				queue.Enqueue (LoadResourcesData (prefix + "exchange"));
				queue.Enqueue (LoadResourcesData (prefix + "invite_gift"));
				queue.Enqueue (LoadResourcesData (prefix + "pet"));
				queue.Enqueue (LoadResourcesData (prefix + "icon"));

				// The thread is not joined, so the flag set at the end of LoadDataTheard is the
				// only completion signal.
				Thread thread = new Thread (new ParameterizedThreadStart (LoadDataTheard)) { Name = "A Thread" };

				thread.Start (queue);
			} else if (cSvrType == 2) {
				_ATTRIBDATA_.Load (LoadData (prefix + "attrib"));
				_MONSTERDATA_.Load (LoadData (prefix + "monster"));
				_GAMEDATA_<_AIEVENTDATA_>.Load (LoadData (prefix + "aievent"));
				_STAGEDATA_.Load (LoadData (prefix + "stage"));
				_GAMEDATA_<_EVENTDATA_>.Load (LoadData (prefix + "npctalk"));
				_MAGICDATA_.Load (LoadData (prefix + "magic"));
				_GAMEDATA_<_ITEMDATA_>.Load (LoadData (prefix + "item"));
				// Roles 2 and 11 read drop_serv instead of the drop file that role 1 uses.
				_GAMEDATA_<_DROP_>.Load (LoadData (prefix + "drop_serv"));
				// The mall table is cleared before each load, here, in roles 5 and 11, and in the
				// reload path.
				_MALLSTORE_.ClearBrforeReload ();
				_GAMEDATA_<_MALLSTORE_>.Load (LoadData (prefix + "mallstore"));
				_GAMEDATA_<_STRINGDATA_>.Load (LoadData (prefix + "string"));
				_GAMEDATA_<_RESERVEDDATA_>.Load (LoadData (prefix + "reserved"));
				_GAMEDATA_<_FILTERDATA_>.Load (LoadData (prefix + "filter"));
				_OBJECTDATA_.Load (LoadData (prefix + "object"));
				_GAMEDATA_<_QUESTDATA_>.Load (LoadData (prefix + "quest"));
				_GAMEDATA_<_SHOPDATA_>.Load (LoadData (prefix + "shop"));
				_GAMEDATA_<_EXCHANGEDATA_>.Load (LoadData (prefix + "exchange"));
				_GAMEDATA_<_INVITEGIFTDATA_>.Load (LoadData (prefix + "invite_gift"));
				_EXPDATA_.Load (LoadData (prefix + "exp"));
				_GAMEDATA_<_JOBDATA_>.Load (LoadData (prefix + "job"));
				_GAMEDATA_<_PETDATA_>.Load (LoadData (prefix + "pet"));
				_GAMEDATA_<_ICONDATA_>.Load (LoadData (prefix + "icon"));
				m_bLoadXmlEnd = true;
			} else if (cSvrType == 3) {
				_STAGEDATA_.Load (LoadData (prefix + "stage"));
				_GAMEDATA_<_STRINGDATA_>.Load (LoadData (prefix + "string"));
				_EXPDATA_.Load (LoadData (prefix + "exp"));
				_OBJECTDATA_.Load (LoadData (prefix + "object"));
				m_bLoadXmlEnd = true;
			} else if (cSvrType == 5) {
				_MALLSTORE_.ClearBrforeReload ();
				_GAMEDATA_<_MALLSTORE_>.Load (LoadData (prefix + "mallstore"));
				_GAMEDATA_<_FREEDOMDEFENSE_>.Load (LoadData (prefix + "freedomdefense"));
				m_bLoadXmlEnd = true;
			} else if (cSvrType == 11) {
				_GAMEDATA_<_ITEMDATA_>.Load (LoadData (prefix + "item"));
				_GAMEDATA_<_DROP_>.Load (LoadData (prefix + "drop_serv"));
				_MALLSTORE_.ClearBrforeReload ();
				_GAMEDATA_<_MALLSTORE_>.Load (LoadData (prefix + "mallstore"));
				m_bLoadXmlEnd = true;
			}
		}

		/// <summary>
		/// Reloads one table synchronously, using the same prefix rules as LoadDataFromXML,
		/// including for role 1. Role 3 reloads only stage and string. Roles 5 and 11 match no
		/// condition, so any known name does nothing for them. Names loaded at startup but absent
		/// from the switch, such as pet, set and freedomdefense, return false.
		/// </summary>
		public bool ReloadDataFromXML (string dataname, byte cSvrType)
		{
			if (cSvrType == 0)
				return false;

			string prefix = "setting/";
			if (cSvrType != 1)
				prefix = Environment.GetEnvironmentVariable ("SMP01_TW_SETTING");
			if (prefix == null || prefix == string.Empty)
				prefix = "setting/";

			// Returns true for any known name, even when this role skips that table. False means
			// role 0 or an unknown name.
			switch (dataname) {
			case "attrib":
				if (cSvrType == 1 || cSvrType == 2)
					_ATTRIBDATA_.Load (LoadData (prefix + "attrib"));
				break;

			case "monster":
				if (cSvrType == 1 || cSvrType == 2)
					_MONSTERDATA_.Load (LoadData (prefix + "monster"));
				break;

			case "aievent":
				if (cSvrType == 1 || cSvrType == 2)
					_GAMEDATA_<_AIEVENTDATA_>.Load (LoadData (prefix + "aievent"));
				break;

			case "stage":
				if (cSvrType == 1 || cSvrType == 2 || cSvrType == 3)
					_STAGEDATA_.Load (LoadData (prefix + "stage"));
				break;

			case "npctalk":
				if (cSvrType == 1 || cSvrType == 2)
					_GAMEDATA_<_EVENTDATA_>.Load (LoadData (prefix + "npctalk"));
				break;

			case "magic":
				if (cSvrType == 1 || cSvrType == 2)
					_MAGICDATA_.Load (LoadData (prefix + "magic"));
				break;

			case "item":
				if (cSvrType == 1 || cSvrType == 2)
					_GAMEDATA_<_ITEMDATA_>.Load (LoadData (prefix + "item"));
				break;

			case "object":
				if (cSvrType == 1 || cSvrType == 2)
					_OBJECTDATA_.Load (LoadData (prefix + "object"));
				break;

			case "quest":
				if (cSvrType == 1 || cSvrType == 2)
					_GAMEDATA_<_QUESTDATA_>.Load (LoadData (prefix + "quest"));
				break;

			case "job":
				if (cSvrType == 1 || cSvrType == 2)
					_GAMEDATA_<_JOBDATA_>.Load (LoadData (prefix + "job"));
				break;

			case "string":
				if (cSvrType == 1 || cSvrType == 2 || cSvrType == 3)
					_GAMEDATA_<_STRINGDATA_>.Load (LoadData (prefix + "string"));
				break;

			case "reserved":
				if (cSvrType == 1 || cSvrType == 2)
					_GAMEDATA_<_RESERVEDDATA_>.Load (LoadData (prefix + "reserved"));
				break;

			case "filter":
				if (cSvrType == 1 || cSvrType == 2)
					_GAMEDATA_<_FILTERDATA_>.Load (LoadData (prefix + "filter"));
				break;

			case "icon":
				if (cSvrType == 1 || cSvrType == 2)
					_GAMEDATA_<_ICONDATA_>.Load (LoadData (prefix + "icon"));
				break;

			case "exp":
				if (cSvrType == 1 || cSvrType == 2)
					_EXPDATA_.Load (LoadData (prefix + "exp"));
				break;

			case "shop":
				if (cSvrType == 1 || cSvrType == 2)
					_GAMEDATA_<_SHOPDATA_>.Load (LoadData (prefix + "shop"));
				break;

			case "exchange":
				if (cSvrType == 1 || cSvrType == 2)
					_GAMEDATA_<_EXCHANGEDATA_>.Load (LoadData (prefix + "exchange"));
				break;

			case "invite_gift":
				if (cSvrType == 1 || cSvrType == 2)
					_GAMEDATA_<_INVITEGIFTDATA_>.Load (LoadData (prefix + "invite_gift"));
				break;

			// Roles 1 and 2 read different drop files, as in LoadDataFromXML.
			case "drop":
				if (cSvrType == 1)
					_GAMEDATA_<_DROP_>.Load (LoadData (prefix + "drop"));
				else if (cSvrType == 2)
					_GAMEDATA_<_DROP_>.Load (LoadData (prefix + "drop_serv"));
				break;

			// Only role 2 reloads the mall table, clearing it first.
			case "mallstore":
				if (cSvrType == 2) {
					_MALLSTORE_.ClearBrforeReload ();
					_GAMEDATA_<_MALLSTORE_>.Load (LoadData (prefix + "mallstore"));
				}
				break;

			default:
				return false;
			}

			return true;
		}
	}
}
