/*
 * Maps numeric effect ids to skill handler delegates in three sorted tables, one each for
 * SkillCast, SkillMagic and SkillHit. The constructor creates the empty tables and then fills them
 * through CastConnect, MagicConnect and HitConnect, in that order, so the tables are populated
 * once construction returns. Callers pass an effect id to GetCastDelegate, GetMagicDelegate or
 * GetHitDelegate and get back the registered delegate, or null when that id has no entry. The
 * getters only read the tables and never add or remove entries.
 */
using Effect;
using System.Collections.Generic;
using UnityEngine;

namespace Effect.Function
{
	public partial class SkillScript
	{
		/// <summary>
		/// Cast handlers keyed by effect id. SortedList keeps its keys in ascending order and finds
		/// them by binary search, so a lookup costs O(log n) in the number of registered ids. The
		/// field is protected, so derived classes can read or change the table directly.
		/// </summary>
		protected SortedList<uint, SkillCast> m_CastCollections;
		/// <summary>
		/// Magic handlers keyed by effect id. GetMagicDelegate reads this table, and MagicConnect,
		/// the second of the three connect calls in the constructor, fills it.
		/// </summary>
		protected SortedList<uint, SkillMagic> m_MagicCollections;
		/// <summary>
		/// Hit handlers keyed by effect id. GetHitDelegate reads this table, and HitConnect, the
		/// last connect call in the constructor, fills it.
		/// </summary>
		protected SortedList<uint, SkillHit> m_HitCollections;

		/// <summary>
		/// Builds the three empty tables first and only then runs the connect steps. Every lookup
		/// table is therefore ready for use as soon as the object exists, with no separate
		/// initialisation call needed.
		/// </summary>
		public SkillScript()
		{
			// The lists must exist before the connect calls below. CastConnect calls Add on
			// m_CastCollections, and that would throw a NullReferenceException if the field were
			// still null. The other two lists are created up front in the same way.
			m_CastCollections = new SortedList<uint, SkillCast>();
			m_MagicCollections = new SortedList<uint, SkillMagic>();
			m_HitCollections = new SortedList<uint, SkillHit>();

			// Each connect step fills one table. SortedList.Add throws ArgumentException for a key
			// that is already present, so calling CastConnect a second time on the same instance
			// would fail on key 1. For that reason the tables are filled once, here, during
			// construction.
			CastConnect();
			MagicConnect();
			HitConnect();
		}

		/// <summary>
		/// Returns the cast handler registered for uEffect. TryGetValue does one binary search and,
		/// on a hit, writes the delegate into skillCast. On a miss it returns false and the method
		/// returns null, so callers must check for null before invoking the result. Example: 307
		/// returns the SkillCast307 delegate, while 305, 0 and 40000 have no entry and all return
		/// null.
		/// </summary>
		public SkillCast GetCastDelegate(uint uEffect)
		{
			SkillCast skillCast = null;

			if (m_CastCollections.TryGetValue(uEffect, out skillCast))
			{
				return skillCast;
			}

			return null;
		}

		/// <summary>
		/// Same lookup as GetCastDelegate, but against the magic table. It returns the delegate
		/// stored under uEffect, or null if MagicConnect registered nothing under that id.
		/// </summary>
		public SkillMagic GetMagicDelegate(uint uEffect)
		{
			SkillMagic skillMagic = null;

			if (m_MagicCollections.TryGetValue(uEffect, out skillMagic))
			{
				return skillMagic;
			}

			return null;
		}

		/// <summary>
		/// Same lookup against the hit table. A null result means no SkillHit handler exists for
		/// uEffect, and callers must check for it before invoking.
		/// </summary>
		public SkillHit GetHitDelegate(uint uEffect)
		{
			SkillHit skillHit = null;

			if (m_HitCollections.TryGetValue(uEffect, out skillHit))
			{
				return skillHit;
			}

			return null;
		}

		/// <summary>
		/// Registers 224 cast handlers, one per Add call. Each entry wraps the method whose name
		/// ends in the same number as its key, so the key and the method suffix must be kept in
		/// step when editing. The keys are listed in ascending order, so each Add lands at the end
		/// of the SortedList without shifting earlier entries. Adding a key twice throws
		/// ArgumentException and aborts construction, so any new entry needs an id not already used
		/// below.
		/// </summary>
		protected void CastConnect()
		{
			// Ids 1 through 17 form the first consecutive block. Ids 18 to 49 are not registered,
			// so looking one of them up returns null.
			m_CastCollections.Add(1		, new SkillCast(SkillCast1));
			m_CastCollections.Add(2		, new SkillCast(SkillCast2));
			m_CastCollections.Add(3		, new SkillCast(SkillCast3));
			m_CastCollections.Add(4		, new SkillCast(SkillCast4));
			m_CastCollections.Add(5		, new SkillCast(SkillCast5));
			m_CastCollections.Add(6		, new SkillCast(SkillCast6));
			m_CastCollections.Add(7		, new SkillCast(SkillCast7));
			m_CastCollections.Add(8		, new SkillCast(SkillCast8));
			m_CastCollections.Add(9		, new SkillCast(SkillCast9));
			m_CastCollections.Add(10		, new SkillCast(SkillCast10));
			m_CastCollections.Add(11		, new SkillCast(SkillCast11));
			m_CastCollections.Add(12		, new SkillCast(SkillCast12));
			m_CastCollections.Add(13		, new SkillCast(SkillCast13));
			m_CastCollections.Add(14		, new SkillCast(SkillCast14));
			m_CastCollections.Add(15		, new SkillCast(SkillCast15));
			m_CastCollections.Add(16		, new SkillCast(SkillCast16));
			m_CastCollections.Add(17		, new SkillCast(SkillCast17));
			// Ids 50 to 53. The next key after this block is 101, so ids 54 to 100 resolve to
			// null.
			m_CastCollections.Add(50		, new SkillCast(SkillCast50));
			m_CastCollections.Add(51		, new SkillCast(SkillCast51));
			m_CastCollections.Add(52		, new SkillCast(SkillCast52));
			m_CastCollections.Add(53		, new SkillCast(SkillCast53));
			m_CastCollections.Add(101		, new SkillCast(SkillCast101));
			m_CastCollections.Add(102		, new SkillCast(SkillCast102));
			m_CastCollections.Add(103		, new SkillCast(SkillCast103));
			m_CastCollections.Add(104		, new SkillCast(SkillCast104));
			m_CastCollections.Add(105		, new SkillCast(SkillCast105));
			m_CastCollections.Add(106		, new SkillCast(SkillCast106));
			m_CastCollections.Add(107		, new SkillCast(SkillCast107));
			m_CastCollections.Add(108		, new SkillCast(SkillCast108));
			m_CastCollections.Add(109		, new SkillCast(SkillCast109));
			m_CastCollections.Add(110		, new SkillCast(SkillCast110));
			m_CastCollections.Add(111		, new SkillCast(SkillCast111));
			m_CastCollections.Add(112		, new SkillCast(SkillCast112));
			m_CastCollections.Add(113		, new SkillCast(SkillCast113));
			m_CastCollections.Add(114		, new SkillCast(SkillCast114));
			// Ids 200 to 210 follow straight after the 101 to 114 block. Ids 115 to 199 have no
			// handler.
			m_CastCollections.Add(200		, new SkillCast(SkillCast200));
			m_CastCollections.Add(201		, new SkillCast(SkillCast201));
			m_CastCollections.Add(202		, new SkillCast(SkillCast202));
			m_CastCollections.Add(203		, new SkillCast(SkillCast203));
			m_CastCollections.Add(204		, new SkillCast(SkillCast204));
			m_CastCollections.Add(205		, new SkillCast(SkillCast205));
			m_CastCollections.Add(206		, new SkillCast(SkillCast206));
			m_CastCollections.Add(207		, new SkillCast(SkillCast207));
			m_CastCollections.Add(208		, new SkillCast(SkillCast208));
			m_CastCollections.Add(209		, new SkillCast(SkillCast209));
			m_CastCollections.Add(210		, new SkillCast(SkillCast210));
			// This block runs 301 to 304 and then 307 to 311. Ids 305 and 306 are not registered,
			// so GetCastDelegate(305) returns null even though its neighbours on both sides
			// resolve.
			m_CastCollections.Add(301		, new SkillCast(SkillCast301));
			m_CastCollections.Add(302		, new SkillCast(SkillCast302));
			m_CastCollections.Add(303		, new SkillCast(SkillCast303));
			m_CastCollections.Add(304		, new SkillCast(SkillCast304));
			m_CastCollections.Add(307		, new SkillCast(SkillCast307));
			m_CastCollections.Add(308		, new SkillCast(SkillCast308));
			m_CastCollections.Add(309		, new SkillCast(SkillCast309));
			m_CastCollections.Add(310		, new SkillCast(SkillCast310));
			m_CastCollections.Add(311		, new SkillCast(SkillCast311));
			m_CastCollections.Add(401		, new SkillCast(SkillCast401));
			m_CastCollections.Add(402		, new SkillCast(SkillCast402));
			m_CastCollections.Add(403		, new SkillCast(SkillCast403));
			m_CastCollections.Add(404		, new SkillCast(SkillCast404));
			m_CastCollections.Add(405		, new SkillCast(SkillCast405));
			m_CastCollections.Add(406		, new SkillCast(SkillCast406));
			m_CastCollections.Add(407		, new SkillCast(SkillCast407));
			m_CastCollections.Add(408		, new SkillCast(SkillCast408));
			m_CastCollections.Add(409		, new SkillCast(SkillCast409));
			m_CastCollections.Add(410		, new SkillCast(SkillCast410));
			m_CastCollections.Add(411		, new SkillCast(SkillCast411));
			m_CastCollections.Add(412		, new SkillCast(SkillCast412));
			m_CastCollections.Add(413		, new SkillCast(SkillCast413));
			m_CastCollections.Add(501		, new SkillCast(SkillCast501));
			m_CastCollections.Add(502		, new SkillCast(SkillCast502));
			m_CastCollections.Add(503		, new SkillCast(SkillCast503));
			m_CastCollections.Add(504		, new SkillCast(SkillCast504));
			m_CastCollections.Add(505		, new SkillCast(SkillCast505));
			m_CastCollections.Add(506		, new SkillCast(SkillCast506));
			m_CastCollections.Add(507		, new SkillCast(SkillCast507));
			m_CastCollections.Add(508		, new SkillCast(SkillCast508));
			m_CastCollections.Add(509		, new SkillCast(SkillCast509));
			m_CastCollections.Add(510		, new SkillCast(SkillCast510));
			m_CastCollections.Add(511		, new SkillCast(SkillCast511));
			m_CastCollections.Add(512		, new SkillCast(SkillCast512));
			m_CastCollections.Add(513		, new SkillCast(SkillCast513));
			m_CastCollections.Add(601		, new SkillCast(SkillCast601));
			m_CastCollections.Add(602		, new SkillCast(SkillCast602));
			m_CastCollections.Add(603		, new SkillCast(SkillCast603));
			m_CastCollections.Add(604		, new SkillCast(SkillCast604));
			m_CastCollections.Add(605		, new SkillCast(SkillCast605));
			m_CastCollections.Add(606		, new SkillCast(SkillCast606));
			m_CastCollections.Add(607		, new SkillCast(SkillCast607));
			m_CastCollections.Add(608		, new SkillCast(SkillCast608));
			m_CastCollections.Add(609		, new SkillCast(SkillCast609));
			m_CastCollections.Add(610		, new SkillCast(SkillCast610));
			m_CastCollections.Add(701		, new SkillCast(SkillCast701));
			m_CastCollections.Add(702		, new SkillCast(SkillCast702));
			m_CastCollections.Add(703		, new SkillCast(SkillCast703));
			m_CastCollections.Add(704		, new SkillCast(SkillCast704));
			m_CastCollections.Add(705		, new SkillCast(SkillCast705));
			m_CastCollections.Add(706		, new SkillCast(SkillCast706));
			m_CastCollections.Add(707		, new SkillCast(SkillCast707));
			m_CastCollections.Add(708		, new SkillCast(SkillCast708));
			m_CastCollections.Add(709		, new SkillCast(SkillCast709));
			m_CastCollections.Add(710		, new SkillCast(SkillCast710));
			m_CastCollections.Add(711		, new SkillCast(SkillCast711));
			m_CastCollections.Add(712		, new SkillCast(SkillCast712));
			m_CastCollections.Add(713		, new SkillCast(SkillCast713));
			m_CastCollections.Add(714		, new SkillCast(SkillCast714));
			m_CastCollections.Add(801		, new SkillCast(SkillCast801));
			m_CastCollections.Add(802		, new SkillCast(SkillCast802));
			m_CastCollections.Add(803		, new SkillCast(SkillCast803));
			m_CastCollections.Add(804		, new SkillCast(SkillCast804));
			m_CastCollections.Add(805		, new SkillCast(SkillCast805));
			m_CastCollections.Add(806		, new SkillCast(SkillCast806));
			m_CastCollections.Add(807		, new SkillCast(SkillCast807));
			m_CastCollections.Add(808		, new SkillCast(SkillCast808));
			// Ids 901 to 909. The following block starts at 1001, so ids 910 to 1000 resolve to
			// null.
			m_CastCollections.Add(901		, new SkillCast(SkillCast901));
			m_CastCollections.Add(902		, new SkillCast(SkillCast902));
			m_CastCollections.Add(903		, new SkillCast(SkillCast903));
			m_CastCollections.Add(904		, new SkillCast(SkillCast904));
			m_CastCollections.Add(905		, new SkillCast(SkillCast905));
			m_CastCollections.Add(906		, new SkillCast(SkillCast906));
			m_CastCollections.Add(907		, new SkillCast(SkillCast907));
			m_CastCollections.Add(908		, new SkillCast(SkillCast908));
			m_CastCollections.Add(909		, new SkillCast(SkillCast909));
			// Ids 1001 to 1010 and 1021 to 1029 form two separate blocks. Any id from 1011 to 1020
			// returns null from GetCastDelegate.
			m_CastCollections.Add(1001		, new SkillCast(SkillCast1001));
			m_CastCollections.Add(1002		, new SkillCast(SkillCast1002));
			m_CastCollections.Add(1003		, new SkillCast(SkillCast1003));
			m_CastCollections.Add(1004		, new SkillCast(SkillCast1004));
			m_CastCollections.Add(1005		, new SkillCast(SkillCast1005));
			m_CastCollections.Add(1006		, new SkillCast(SkillCast1006));
			m_CastCollections.Add(1007		, new SkillCast(SkillCast1007));
			m_CastCollections.Add(1008		, new SkillCast(SkillCast1008));
			m_CastCollections.Add(1009		, new SkillCast(SkillCast1009));
			m_CastCollections.Add(1010		, new SkillCast(SkillCast1010));
			m_CastCollections.Add(1021		, new SkillCast(SkillCast1021));
			m_CastCollections.Add(1022		, new SkillCast(SkillCast1022));
			m_CastCollections.Add(1023		, new SkillCast(SkillCast1023));
			m_CastCollections.Add(1024		, new SkillCast(SkillCast1024));
			m_CastCollections.Add(1025		, new SkillCast(SkillCast1025));
			m_CastCollections.Add(1026		, new SkillCast(SkillCast1026));
			m_CastCollections.Add(1027		, new SkillCast(SkillCast1027));
			m_CastCollections.Add(1028		, new SkillCast(SkillCast1028));
			m_CastCollections.Add(1029		, new SkillCast(SkillCast1029));
			m_CastCollections.Add(1101		, new SkillCast(SkillCast1101));
			m_CastCollections.Add(1102		, new SkillCast(SkillCast1102));
			m_CastCollections.Add(1103		, new SkillCast(SkillCast1103));
			m_CastCollections.Add(1104		, new SkillCast(SkillCast1104));
			m_CastCollections.Add(1105		, new SkillCast(SkillCast1105));
			m_CastCollections.Add(1106		, new SkillCast(SkillCast1106));
			m_CastCollections.Add(1107		, new SkillCast(SkillCast1107));
			m_CastCollections.Add(1108		, new SkillCast(SkillCast1108));
			// Ids 1201 to 1210, followed by the longer 1301 to 1316 block. Ids 1211 to 1300 are
			// not registered.
			m_CastCollections.Add(1201		, new SkillCast(SkillCast1201));
			m_CastCollections.Add(1202		, new SkillCast(SkillCast1202));
			m_CastCollections.Add(1203		, new SkillCast(SkillCast1203));
			m_CastCollections.Add(1204		, new SkillCast(SkillCast1204));
			m_CastCollections.Add(1205		, new SkillCast(SkillCast1205));
			m_CastCollections.Add(1206		, new SkillCast(SkillCast1206));
			m_CastCollections.Add(1207		, new SkillCast(SkillCast1207));
			m_CastCollections.Add(1208		, new SkillCast(SkillCast1208));
			m_CastCollections.Add(1209		, new SkillCast(SkillCast1209));
			m_CastCollections.Add(1210		, new SkillCast(SkillCast1210));
			m_CastCollections.Add(1301		, new SkillCast(SkillCast1301));
			m_CastCollections.Add(1302		, new SkillCast(SkillCast1302));
			m_CastCollections.Add(1303		, new SkillCast(SkillCast1303));
			m_CastCollections.Add(1304		, new SkillCast(SkillCast1304));
			m_CastCollections.Add(1305		, new SkillCast(SkillCast1305));
			m_CastCollections.Add(1306		, new SkillCast(SkillCast1306));
			m_CastCollections.Add(1307		, new SkillCast(SkillCast1307));
			m_CastCollections.Add(1308		, new SkillCast(SkillCast1308));
			m_CastCollections.Add(1309		, new SkillCast(SkillCast1309));
			m_CastCollections.Add(1310		, new SkillCast(SkillCast1310));
			m_CastCollections.Add(1311		, new SkillCast(SkillCast1311));
			m_CastCollections.Add(1312		, new SkillCast(SkillCast1312));
			m_CastCollections.Add(1313		, new SkillCast(SkillCast1313));
			m_CastCollections.Add(1314		, new SkillCast(SkillCast1314));
			m_CastCollections.Add(1315		, new SkillCast(SkillCast1315));
			m_CastCollections.Add(1316		, new SkillCast(SkillCast1316));
			// After 1316 the next key is 1501, so ids 1317 to 1500 are unregistered. The 1501
			// block runs to 1512, and the 1601 block runs to 1611.
			m_CastCollections.Add(1501		, new SkillCast(SkillCast1501));
			m_CastCollections.Add(1502		, new SkillCast(SkillCast1502));
			m_CastCollections.Add(1503		, new SkillCast(SkillCast1503));
			m_CastCollections.Add(1504		, new SkillCast(SkillCast1504));
			m_CastCollections.Add(1505		, new SkillCast(SkillCast1505));
			m_CastCollections.Add(1506		, new SkillCast(SkillCast1506));
			m_CastCollections.Add(1507		, new SkillCast(SkillCast1507));
			m_CastCollections.Add(1508		, new SkillCast(SkillCast1508));
			m_CastCollections.Add(1509		, new SkillCast(SkillCast1509));
			m_CastCollections.Add(1510		, new SkillCast(SkillCast1510));
			m_CastCollections.Add(1511		, new SkillCast(SkillCast1511));
			m_CastCollections.Add(1512		, new SkillCast(SkillCast1512));
			m_CastCollections.Add(1601		, new SkillCast(SkillCast1601));
			m_CastCollections.Add(1602		, new SkillCast(SkillCast1602));
			m_CastCollections.Add(1603		, new SkillCast(SkillCast1603));
			m_CastCollections.Add(1604		, new SkillCast(SkillCast1604));
			m_CastCollections.Add(1605		, new SkillCast(SkillCast1605));
			m_CastCollections.Add(1606		, new SkillCast(SkillCast1606));
			m_CastCollections.Add(1607		, new SkillCast(SkillCast1607));
			m_CastCollections.Add(1608		, new SkillCast(SkillCast1608));
			m_CastCollections.Add(1609		, new SkillCast(SkillCast1609));
			m_CastCollections.Add(1610		, new SkillCast(SkillCast1610));
			m_CastCollections.Add(1611		, new SkillCast(SkillCast1611));
			// Ids 1801 to 1819, the largest consecutive block in the table. Ids 1612 to 1800 are
			// not registered.
			m_CastCollections.Add(1801		, new SkillCast(SkillCast1801));
			m_CastCollections.Add(1802		, new SkillCast(SkillCast1802));
			m_CastCollections.Add(1803		, new SkillCast(SkillCast1803));
			m_CastCollections.Add(1804		, new SkillCast(SkillCast1804));
			m_CastCollections.Add(1805		, new SkillCast(SkillCast1805));
			m_CastCollections.Add(1806		, new SkillCast(SkillCast1806));
			m_CastCollections.Add(1807		, new SkillCast(SkillCast1807));
			m_CastCollections.Add(1808		, new SkillCast(SkillCast1808));
			m_CastCollections.Add(1809		, new SkillCast(SkillCast1809));
			m_CastCollections.Add(1810		, new SkillCast(SkillCast1810));
			m_CastCollections.Add(1811		, new SkillCast(SkillCast1811));
			m_CastCollections.Add(1812		, new SkillCast(SkillCast1812));
			m_CastCollections.Add(1813		, new SkillCast(SkillCast1813));
			m_CastCollections.Add(1814		, new SkillCast(SkillCast1814));
			m_CastCollections.Add(1815		, new SkillCast(SkillCast1815));
			m_CastCollections.Add(1816		, new SkillCast(SkillCast1816));
			m_CastCollections.Add(1817		, new SkillCast(SkillCast1817));
			m_CastCollections.Add(1818		, new SkillCast(SkillCast1818));
			m_CastCollections.Add(1819		, new SkillCast(SkillCast1819));
			// The keys from here sit far above the 1801 to 1819 block: 30000 to 30003, then the
			// single ids 49984, 49985 and 50004. All of them fit easily in a uint and, being added
			// in ascending order, still go to the end of the list.
			m_CastCollections.Add(30000		, new SkillCast(SkillCast30000));
			m_CastCollections.Add(30001		, new SkillCast(SkillCast30001));
			m_CastCollections.Add(30002		, new SkillCast(SkillCast30002));
			m_CastCollections.Add(30003		, new SkillCast(SkillCast30003));
			m_CastCollections.Add(49984		, new SkillCast(SkillCast49984));
			m_CastCollections.Add(49985		, new SkillCast(SkillCast49985));
			// This is the last and largest key. An Add placed after it with a smaller key would
			// still be stored in sorted position by SortedList, but existing entries would have to
			// shift to make room. Lookups would return the same delegates either way.
			m_CastCollections.Add(50004		, new SkillCast(SkillCast50004));
		}
	}
}
