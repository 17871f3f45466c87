/*
 * Builds the lookup table that maps numeric skill IDs to the methods that carry out each skill, by
 * adding SkillMagic delegates to m_MagicCollections. MagicConnect does all of the work: it only
 * adds entries, so it has to run before anything looks a handler up by ID, and it needs
 * m_MagicCollections to be created already, or the first Add call fails with a null reference.
 * Each key is paired with the method whose name ends in the same number, and the keys are written
 * in ascending order, grouped into bands under short headers. IDs that fall in the gaps between
 * bands get no entry at all.
 */
using System;



using size_t = System.UInt32;

namespace Effect.Function
{
    public partial class SkillScript
    {
        #region 宣告委託
        /// <summary>
        /// Registers every handler in one straight pass with no branching: each statement wraps one
        /// method in a SkillMagic delegate and adds it under its numeric ID. Nothing is cleared or
        /// checked first, so the method assumes the collection does not already hold these IDs when
        /// it runs. If any Add call throws, the method stops at that statement and every entry
        /// after it stays unregistered. Because it is protected, only SkillScript itself or a
        /// derived class can call it.
        /// </summary>
        protected void MagicConnect()
        {
            //刀相關技能
            m_MagicCollections.Add(1, new SkillMagic(SkillMagic1)); //一字斬
            // IDs 1 through 17 form an unbroken run with one handler per ID. The next entry in
            // this band is 50, so IDs 18 to 49 have no entry in the table, and a lookup for any of
            // them finds no handler here.
            m_MagicCollections.Add(2, new SkillMagic(SkillMagic2));
            m_MagicCollections.Add(3, new SkillMagic(SkillMagic3)); //血雨
            m_MagicCollections.Add(4, new SkillMagic(SkillMagic4)); //無雙亂舞
            m_MagicCollections.Add(5, new SkillMagic(SkillMagic5)); //大旋風斬
            m_MagicCollections.Add(6, new SkillMagic(SkillMagic6)); //狂風破斧
            m_MagicCollections.Add(7, new SkillMagic(SkillMagic7)); //前突斬
            m_MagicCollections.Add(8, new SkillMagic(SkillMagic8)); //連環斬
            m_MagicCollections.Add(9, new SkillMagic(SkillMagic9)); //十文字斬
            m_MagicCollections.Add(10, new SkillMagic(SkillMagic10));//奪魄斬
            m_MagicCollections.Add(11, new SkillMagic(SkillMagic11));
            m_MagicCollections.Add(12, new SkillMagic(SkillMagic12));
            m_MagicCollections.Add(13, new SkillMagic(SkillMagic13));
            m_MagicCollections.Add(14, new SkillMagic(SkillMagic14));
            m_MagicCollections.Add(15, new SkillMagic(SkillMagic15));
            m_MagicCollections.Add(16, new SkillMagic(SkillMagic16));
            m_MagicCollections.Add(17, new SkillMagic(SkillMagic17));
            
            // A second block in the same band, 50 to 53, set apart from the run above by a blank
            // line. As everywhere in this method, the key and the numeric suffix of the bound
            // method agree, for example key 52 stores a delegate to SkillMagic52.
            m_MagicCollections.Add(50, new SkillMagic(SkillMagic50));
            m_MagicCollections.Add(51, new SkillMagic(SkillMagic51));
            m_MagicCollections.Add(52, new SkillMagic(SkillMagic52));
            m_MagicCollections.Add(53, new SkillMagic(SkillMagic53));

            //弓相關技能
            m_MagicCollections.Add(101, new SkillMagic(SkillMagic101));
            // Together with the 101 entry above, this band covers 101 to 114 in three pieces
            // separated by blank lines (101–104, 105–109, 110–114). The pieces join end to end, so
            // every ID from 101 to 114 has a handler, and IDs 54 to 100 have none.
            m_MagicCollections.Add(102, new SkillMagic(SkillMagic102));
            m_MagicCollections.Add(103, new SkillMagic(SkillMagic103));
            m_MagicCollections.Add(104, new SkillMagic(SkillMagic104));
            
            // Second piece of the 101–114 band: IDs 105 to 109, continuing directly from 104 with
            // no gap.
            m_MagicCollections.Add(105, new SkillMagic(SkillMagic105));
            m_MagicCollections.Add(106, new SkillMagic(SkillMagic106));
            m_MagicCollections.Add(107, new SkillMagic(SkillMagic107));
            m_MagicCollections.Add(108, new SkillMagic(SkillMagic108));
            m_MagicCollections.Add(109, new SkillMagic(SkillMagic109));

            // Last piece of the 101–114 band: IDs 110 to 114. The following band starts at 200, so
            // IDs 115 to 199 are left unregistered.
            m_MagicCollections.Add(110, new SkillMagic(SkillMagic110));
            m_MagicCollections.Add(111, new SkillMagic(SkillMagic111));
            m_MagicCollections.Add(112, new SkillMagic(SkillMagic112));
            m_MagicCollections.Add(113, new SkillMagic(SkillMagic113));
            m_MagicCollections.Add(114, new SkillMagic(SkillMagic114));
            
            //槍相關技能
            m_MagicCollections.Add(200, new SkillMagic(SkillMagic200)); //太刀十六夜
            // With the 200 entry above, this band runs without gaps from 200 to 210, eleven
            // handlers in all. The first eight (200–207) carry name comments and 208 to 210 mostly
            // do not, but that has no effect on registration; only the key and the delegate matter
            // to the collection.
            m_MagicCollections.Add(201, new SkillMagic(SkillMagic201)); //劍刃槍
            m_MagicCollections.Add(202, new SkillMagic(SkillMagic202)); //無雙之舞
            m_MagicCollections.Add(203, new SkillMagic(SkillMagic203)); //血戰
            m_MagicCollections.Add(204, new SkillMagic(SkillMagic204)); //無盡之風
            m_MagicCollections.Add(205, new SkillMagic(SkillMagic205)); //正念無想
            m_MagicCollections.Add(206, new SkillMagic(SkillMagic206)); //風雷霹靂
            m_MagicCollections.Add(207, new SkillMagic(SkillMagic207)); //暗影突刺
            // IDs 208 and 209 have no trailing comment; they are registered the same way as their
            // neighbours, each to the method with the matching number.
            m_MagicCollections.Add(208, new SkillMagic(SkillMagic208));
            m_MagicCollections.Add(209, new SkillMagic(SkillMagic209));
            m_MagicCollections.Add(210, new SkillMagic(SkillMagic210));//聚沙
            
            //雙手劍相關技能
            m_MagicCollections.Add(301, new SkillMagic(SkillMagic301));//禦風迅擊
            // With 301 above, the first piece of this band is 301 to 304. The next piece starts at
            // 307, so IDs 305 and 306 are not added here, and a lookup for either finds no handler
            // in this table.
            m_MagicCollections.Add(302, new SkillMagic(SkillMagic302));
            m_MagicCollections.Add(303, new SkillMagic(SkillMagic303));
            m_MagicCollections.Add(304, new SkillMagic(SkillMagic304));
            
            // Second piece of the band: 307 to 311, contiguous. Together with 301–304 this gives
            // nine handlers between 301 and 311, with 305 and 306 as the only missing IDs in that
            // range.
            m_MagicCollections.Add(307, new SkillMagic(SkillMagic307));
            m_MagicCollections.Add(308, new SkillMagic(SkillMagic308));
            m_MagicCollections.Add(309, new SkillMagic(SkillMagic309));
            m_MagicCollections.Add(310, new SkillMagic(SkillMagic310));
            m_MagicCollections.Add(311, new SkillMagic(SkillMagic311));
            
            //槌棍相關技能
            m_MagicCollections.Add(401, new SkillMagic(SkillMagic401));
            // With 401 above, this band runs unbroken from 401 to 413, thirteen handlers. IDs 311
            // to 400 between the previous band and this one, apart from 311 itself, have no entry.
            m_MagicCollections.Add(402, new SkillMagic(SkillMagic402));
            m_MagicCollections.Add(403, new SkillMagic(SkillMagic403));
            m_MagicCollections.Add(404, new SkillMagic(SkillMagic404));
            m_MagicCollections.Add(405, new SkillMagic(SkillMagic405));
            m_MagicCollections.Add(406, new SkillMagic(SkillMagic406));
            m_MagicCollections.Add(407, new SkillMagic(SkillMagic407));
            m_MagicCollections.Add(408, new SkillMagic(SkillMagic408));
            m_MagicCollections.Add(409, new SkillMagic(SkillMagic409));
            m_MagicCollections.Add(410, new SkillMagic(SkillMagic410));
            m_MagicCollections.Add(411, new SkillMagic(SkillMagic411));
            m_MagicCollections.Add(412, new SkillMagic(SkillMagic412));
            m_MagicCollections.Add(413, new SkillMagic(SkillMagic413));
            
            //單手劍相關技能
            m_MagicCollections.Add(501, new SkillMagic(SkillMagic501));
            // With 501 above, IDs 501 to 513 are all registered, thirteen handlers in a single
            // contiguous run; IDs 414 to 500 have no entry.
            m_MagicCollections.Add(502, new SkillMagic(SkillMagic502));
            m_MagicCollections.Add(503, new SkillMagic(SkillMagic503));
            m_MagicCollections.Add(504, new SkillMagic(SkillMagic504));
            m_MagicCollections.Add(505, new SkillMagic(SkillMagic505));
            m_MagicCollections.Add(506, new SkillMagic(SkillMagic506));
            m_MagicCollections.Add(507, new SkillMagic(SkillMagic507));
            m_MagicCollections.Add(508, new SkillMagic(SkillMagic508));
            m_MagicCollections.Add(509, new SkillMagic(SkillMagic509));
            m_MagicCollections.Add(510, new SkillMagic(SkillMagic510));
            m_MagicCollections.Add(511, new SkillMagic(SkillMagic511));
            m_MagicCollections.Add(512, new SkillMagic(SkillMagic512));
            m_MagicCollections.Add(513, new SkillMagic(SkillMagic513));
            
            //法杖相關技能
            m_MagicCollections.Add(601, new SkillMagic(SkillMagic601));
            // With 601 above, IDs 601 to 610 are all registered, ten handlers with no gaps.
            m_MagicCollections.Add(602, new SkillMagic(SkillMagic602));
            m_MagicCollections.Add(603, new SkillMagic(SkillMagic603));
            m_MagicCollections.Add(604, new SkillMagic(SkillMagic604));
            m_MagicCollections.Add(605, new SkillMagic(SkillMagic605));
            m_MagicCollections.Add(606, new SkillMagic(SkillMagic606));
            m_MagicCollections.Add(607, new SkillMagic(SkillMagic607));
            m_MagicCollections.Add(608, new SkillMagic(SkillMagic608));
            m_MagicCollections.Add(609, new SkillMagic(SkillMagic609));
            m_MagicCollections.Add(610, new SkillMagic(SkillMagic610));
            
            //斧相關技能
            m_MagicCollections.Add(701, new SkillMagic(SkillMagic701));
            // With 701 above, IDs 701 to 714 are all registered, fourteen handlers in one unbroken
            // run.
            m_MagicCollections.Add(702, new SkillMagic(SkillMagic702));
            m_MagicCollections.Add(703, new SkillMagic(SkillMagic703));
            m_MagicCollections.Add(704, new SkillMagic(SkillMagic704));
            m_MagicCollections.Add(705, new SkillMagic(SkillMagic705));
            m_MagicCollections.Add(706, new SkillMagic(SkillMagic706));
            m_MagicCollections.Add(707, new SkillMagic(SkillMagic707));
            m_MagicCollections.Add(708, new SkillMagic(SkillMagic708));
            m_MagicCollections.Add(709, new SkillMagic(SkillMagic709));
            m_MagicCollections.Add(710, new SkillMagic(SkillMagic710));
            m_MagicCollections.Add(711, new SkillMagic(SkillMagic711));
            m_MagicCollections.Add(712, new SkillMagic(SkillMagic712));
            m_MagicCollections.Add(713, new SkillMagic(SkillMagic713));
            m_MagicCollections.Add(714, new SkillMagic(SkillMagic714));
            
            //徒手相關技能
            m_MagicCollections.Add(801, new SkillMagic(SkillMagic801));
            // With 801 above, IDs 801 to 811 are all registered, eleven handlers with no gaps.
            m_MagicCollections.Add(802, new SkillMagic(SkillMagic802));
            m_MagicCollections.Add(803, new SkillMagic(SkillMagic803));
            m_MagicCollections.Add(804, new SkillMagic(SkillMagic804));
            m_MagicCollections.Add(805, new SkillMagic(SkillMagic805));
            m_MagicCollections.Add(806, new SkillMagic(SkillMagic806));
            m_MagicCollections.Add(807, new SkillMagic(SkillMagic807));
            m_MagicCollections.Add(808, new SkillMagic(SkillMagic808));
            m_MagicCollections.Add(809, new SkillMagic(SkillMagic809));
            m_MagicCollections.Add(810, new SkillMagic(SkillMagic810));
            m_MagicCollections.Add(811, new SkillMagic(SkillMagic811));
            
            //鈴鐺相關技能
            m_MagicCollections.Add(901, new SkillMagic(SkillMagic901));
            // With 901 above, IDs 901 to 909 are all registered, nine handlers. This is the last
            // band below 1000; IDs 910 to 1000 have no entry.
            m_MagicCollections.Add(902, new SkillMagic(SkillMagic902));
            m_MagicCollections.Add(903, new SkillMagic(SkillMagic903));
            m_MagicCollections.Add(904, new SkillMagic(SkillMagic904));
            m_MagicCollections.Add(905, new SkillMagic(SkillMagic905));
            m_MagicCollections.Add(906, new SkillMagic(SkillMagic906));
            m_MagicCollections.Add(907, new SkillMagic(SkillMagic907));
            m_MagicCollections.Add(908, new SkillMagic(SkillMagic908));
            m_MagicCollections.Add(909, new SkillMagic(SkillMagic909));

            //弓士
            m_MagicCollections.Add(1001, new SkillMagic(SkillMagic1001));
            // With 1001 above, IDs 1001 to 1011 are all registered, eleven handlers. Some lines in
            // this and the following bands are indented with a tab rather than spaces; that
            // changes only layout, not which delegate is stored.
            m_MagicCollections.Add(1002, new SkillMagic(SkillMagic1002));
            m_MagicCollections.Add(1003, new SkillMagic(SkillMagic1003));
            m_MagicCollections.Add(1004, new SkillMagic(SkillMagic1004));
	        m_MagicCollections.Add(1005, new SkillMagic(SkillMagic1005));
            m_MagicCollections.Add(1006, new SkillMagic(SkillMagic1006));
            m_MagicCollections.Add(1007, new SkillMagic(SkillMagic1007));
            m_MagicCollections.Add(1008, new SkillMagic(SkillMagic1008));
            m_MagicCollections.Add(1009, new SkillMagic(SkillMagic1009));
            m_MagicCollections.Add(1010, new SkillMagic(SkillMagic1010));
            m_MagicCollections.Add(1011, new SkillMagic(SkillMagic1011));

            //狩人
            m_MagicCollections.Add(1021, new SkillMagic(SkillMagic1021));
            // With 1021 above, IDs 1021 to 1029 are all registered, nine handlers. The band before
            // ended at 1011, so IDs 1012 to 1020 have no entry.
            m_MagicCollections.Add(1022, new SkillMagic(SkillMagic1022));
            m_MagicCollections.Add(1023, new SkillMagic(SkillMagic1023));
            m_MagicCollections.Add(1024, new SkillMagic(SkillMagic1024));
	        m_MagicCollections.Add(1025, new SkillMagic(SkillMagic1025));
            m_MagicCollections.Add(1026, new SkillMagic(SkillMagic1026));
            m_MagicCollections.Add(1027, new SkillMagic(SkillMagic1027));
            m_MagicCollections.Add(1028, new SkillMagic(SkillMagic1028));
            m_MagicCollections.Add(1029, new SkillMagic(SkillMagic1029));

            //刀士
            m_MagicCollections.Add(1101, new SkillMagic(SkillMagic1101));
            // With 1101 above, IDs 1101 to 1108 are all registered, eight handlers, the smallest
            // of the numbered bands above 1000.
            m_MagicCollections.Add(1102, new SkillMagic(SkillMagic1102));
            m_MagicCollections.Add(1103, new SkillMagic(SkillMagic1103));
            m_MagicCollections.Add(1104, new SkillMagic(SkillMagic1104));
	        m_MagicCollections.Add(1105, new SkillMagic(SkillMagic1105));
            m_MagicCollections.Add(1106, new SkillMagic(SkillMagic1106));
            m_MagicCollections.Add(1107, new SkillMagic(SkillMagic1107));
            m_MagicCollections.Add(1108, new SkillMagic(SkillMagic1108));

            //武師
            m_MagicCollections.Add(1201, new SkillMagic(SkillMagic1201));
            // With 1201 above, IDs 1201 to 1210 are all registered, ten handlers with no gaps.
            m_MagicCollections.Add(1202, new SkillMagic(SkillMagic1202));
            m_MagicCollections.Add(1203, new SkillMagic(SkillMagic1203));
            m_MagicCollections.Add(1204, new SkillMagic(SkillMagic1204));
	        m_MagicCollections.Add(1205, new SkillMagic(SkillMagic1205));
            m_MagicCollections.Add(1206, new SkillMagic(SkillMagic1206));
            m_MagicCollections.Add(1207, new SkillMagic(SkillMagic1207));
            m_MagicCollections.Add(1208, new SkillMagic(SkillMagic1208));
            m_MagicCollections.Add(1209, new SkillMagic(SkillMagic1209));
            m_MagicCollections.Add(1210, new SkillMagic(SkillMagic1210));

            //劍聖
            m_MagicCollections.Add(1301, new SkillMagic(SkillMagic1301));
            // With 1301 above, IDs 1301 to 1316 are all registered, sixteen handlers. Nothing
            // follows in the 1400s, so the next registered ID after 1316 is 1501.
            m_MagicCollections.Add(1302, new SkillMagic(SkillMagic1302));
            m_MagicCollections.Add(1303, new SkillMagic(SkillMagic1303));
            m_MagicCollections.Add(1304, new SkillMagic(SkillMagic1304));
	        m_MagicCollections.Add(1305, new SkillMagic(SkillMagic1305));
            m_MagicCollections.Add(1306, new SkillMagic(SkillMagic1306));
            m_MagicCollections.Add(1307, new SkillMagic(SkillMagic1307));
            m_MagicCollections.Add(1308, new SkillMagic(SkillMagic1308));
            m_MagicCollections.Add(1309, new SkillMagic(SkillMagic1309));
            m_MagicCollections.Add(1310, new SkillMagic(SkillMagic1310));
            m_MagicCollections.Add(1311, new SkillMagic(SkillMagic1311));
            m_MagicCollections.Add(1312, new SkillMagic(SkillMagic1312));
            m_MagicCollections.Add(1313, new SkillMagic(SkillMagic1313));
            m_MagicCollections.Add(1314, new SkillMagic(SkillMagic1314));
            m_MagicCollections.Add(1315, new SkillMagic(SkillMagic1315));
            m_MagicCollections.Add(1316, new SkillMagic(SkillMagic1316));

            //天使
            m_MagicCollections.Add(1501, new SkillMagic(SkillMagic1501));
            // With 1501 above, IDs 1501 to 1512 are all registered, twelve handlers in one run.
            m_MagicCollections.Add(1502, new SkillMagic(SkillMagic1502));
            m_MagicCollections.Add(1503, new SkillMagic(SkillMagic1503));
            m_MagicCollections.Add(1504, new SkillMagic(SkillMagic1504));
	        m_MagicCollections.Add(1505, new SkillMagic(SkillMagic1505));
            m_MagicCollections.Add(1506, new SkillMagic(SkillMagic1506));
            m_MagicCollections.Add(1507, new SkillMagic(SkillMagic1507));
            m_MagicCollections.Add(1508, new SkillMagic(SkillMagic1508));
            m_MagicCollections.Add(1509, new SkillMagic(SkillMagic1509));
            m_MagicCollections.Add(1510, new SkillMagic(SkillMagic1510));
            m_MagicCollections.Add(1511, new SkillMagic(SkillMagic1511));
            m_MagicCollections.Add(1512, new SkillMagic(SkillMagic1512));

            //槍兵
            m_MagicCollections.Add(1601, new SkillMagic(SkillMagic1601));
            // With 1601 above, IDs 1601 to 1612 are all registered, twelve handlers. No IDs in the
            // 1700s are added anywhere in this method.
            m_MagicCollections.Add(1602, new SkillMagic(SkillMagic1602));
            m_MagicCollections.Add(1603, new SkillMagic(SkillMagic1603));
            m_MagicCollections.Add(1604, new SkillMagic(SkillMagic1604));
	        m_MagicCollections.Add(1605, new SkillMagic(SkillMagic1605));
            m_MagicCollections.Add(1606, new SkillMagic(SkillMagic1606));
            m_MagicCollections.Add(1607, new SkillMagic(SkillMagic1607));
            m_MagicCollections.Add(1608, new SkillMagic(SkillMagic1608));
            m_MagicCollections.Add(1609, new SkillMagic(SkillMagic1609));
            m_MagicCollections.Add(1610, new SkillMagic(SkillMagic1610));
            m_MagicCollections.Add(1611, new SkillMagic(SkillMagic1611));
            m_MagicCollections.Add(1612, new SkillMagic(SkillMagic1612));

            //音姬
            m_MagicCollections.Add(1801, new SkillMagic(SkillMagic1801));
            // With 1801 above, IDs 1801 to 1819 are all registered, nineteen handlers, the largest
            // of the numbered bands below 30000. The next registered ID after 1819 is 30000, so
            // the whole range 1820 to 29999 has no entry.
            m_MagicCollections.Add(1802, new SkillMagic(SkillMagic1802));
            m_MagicCollections.Add(1803, new SkillMagic(SkillMagic1803));
            m_MagicCollections.Add(1804, new SkillMagic(SkillMagic1804));
            m_MagicCollections.Add(1805, new SkillMagic(SkillMagic1805));
            m_MagicCollections.Add(1806, new SkillMagic(SkillMagic1806));
            m_MagicCollections.Add(1807, new SkillMagic(SkillMagic1807));
   	        m_MagicCollections.Add(1808, new SkillMagic(SkillMagic1808));
	        m_MagicCollections.Add(1809, new SkillMagic(SkillMagic1809));
            m_MagicCollections.Add(1810, new SkillMagic(SkillMagic1810));
            m_MagicCollections.Add(1811, new SkillMagic(SkillMagic1811));
            m_MagicCollections.Add(1812, new SkillMagic(SkillMagic1812));
            m_MagicCollections.Add(1813, new SkillMagic(SkillMagic1813));
            m_MagicCollections.Add(1814, new SkillMagic(SkillMagic1814));
            m_MagicCollections.Add(1815, new SkillMagic(SkillMagic1815));
            m_MagicCollections.Add(1816, new SkillMagic(SkillMagic1816));
            m_MagicCollections.Add(1817, new SkillMagic(SkillMagic1817));
            m_MagicCollections.Add(1818, new SkillMagic(SkillMagic1818));
            m_MagicCollections.Add(1819, new SkillMagic(SkillMagic1819));

            //Trap
            m_MagicCollections.Add(30000, new SkillMagic(SkillMagic30000));
            // With 30000 above, IDs 30000 to 30003 are registered, four handlers. The band header
            // above them is written in English, unlike the others, but the entries are built
            // exactly the same way.
            m_MagicCollections.Add(30001, new SkillMagic(SkillMagic30001));
            m_MagicCollections.Add(30002, new SkillMagic(SkillMagic30002));
            m_MagicCollections.Add(30003, new SkillMagic(SkillMagic30003));

            //配布技能
            m_MagicCollections.Add(40001, new SkillMagic(SkillMagic40001));
            // With 40001 above, the first piece of this band is 40001 to 40004. IDs 30004 to 40000
            // have no entry.
            m_MagicCollections.Add(40002, new SkillMagic(SkillMagic40002));
            m_MagicCollections.Add(40003, new SkillMagic(SkillMagic40003));
            m_MagicCollections.Add(40004, new SkillMagic(SkillMagic40004));

            // The band continues without a gap from 40005 to 40037, thirty-three handlers. Some of
            // these lines have spaces inside the parentheses or trailing whitespace; C# ignores
            // both, so each still binds the method whose number matches the key.
            m_MagicCollections.Add(40005, new SkillMagic(SkillMagic40005 ));
            m_MagicCollections.Add(40006, new SkillMagic(SkillMagic40006 )); 
 	        m_MagicCollections.Add(40007, new SkillMagic(SkillMagic40007 )); 
            m_MagicCollections.Add(40008, new SkillMagic(SkillMagic40008));  
            m_MagicCollections.Add(40009, new SkillMagic(SkillMagic40009));  
            m_MagicCollections.Add(40010, new SkillMagic(SkillMagic40010));  
            m_MagicCollections.Add(40011, new SkillMagic(SkillMagic40011));  
            m_MagicCollections.Add(40012, new SkillMagic(SkillMagic40012));  
            m_MagicCollections.Add(40013, new SkillMagic(SkillMagic40013));  
            m_MagicCollections.Add(40014, new SkillMagic(SkillMagic40014));  
            m_MagicCollections.Add(40015, new SkillMagic(SkillMagic40015));  
            m_MagicCollections.Add(40016, new SkillMagic(SkillMagic40016));  
            m_MagicCollections.Add(40017, new SkillMagic(SkillMagic40017));  
            m_MagicCollections.Add(40018, new SkillMagic(SkillMagic40018));  
            m_MagicCollections.Add(40019, new SkillMagic(SkillMagic40019));  
            m_MagicCollections.Add(40020, new SkillMagic(SkillMagic40020));     
            m_MagicCollections.Add(40021, new SkillMagic(SkillMagic40021));  
            m_MagicCollections.Add(40022, new SkillMagic(SkillMagic40022));
            m_MagicCollections.Add(40023, new SkillMagic(SkillMagic40023));  
	        m_MagicCollections.Add(40024, new SkillMagic(SkillMagic40024));  
            m_MagicCollections.Add(40025, new SkillMagic(SkillMagic40025));  
            m_MagicCollections.Add(40026, new SkillMagic(SkillMagic40026));  
            m_MagicCollections.Add(40027, new SkillMagic(SkillMagic40027));  
            m_MagicCollections.Add(40028, new SkillMagic(SkillMagic40028));  
            m_MagicCollections.Add(40029, new SkillMagic(SkillMagic40029));  
            m_MagicCollections.Add(40030, new SkillMagic(SkillMagic40030));  
            m_MagicCollections.Add(40031, new SkillMagic(SkillMagic40031));  
            m_MagicCollections.Add(40032, new SkillMagic(SkillMagic40032));  
            m_MagicCollections.Add(40033, new SkillMagic(SkillMagic40033));  
            m_MagicCollections.Add(40034, new SkillMagic(SkillMagic40034));  
            m_MagicCollections.Add(40035, new SkillMagic(SkillMagic40035));  
            m_MagicCollections.Add(40036, new SkillMagic(SkillMagic40036));  
            m_MagicCollections.Add(40037, new SkillMagic(SkillMagic40037));  

            // A new run begins at 49927 after a blank line, leaving 40038 to 49926 unregistered.
            // From here the keys climb almost continuously up to 50172, but three single IDs are
            // skipped, noted at the lines where the sequence jumps.
            m_MagicCollections.Add(49927, new SkillMagic(SkillMagic49927));
            m_MagicCollections.Add(49928, new SkillMagic(SkillMagic49928)); 
            m_MagicCollections.Add(49929, new SkillMagic(SkillMagic49929));
            m_MagicCollections.Add(49930, new SkillMagic(SkillMagic49930));
            m_MagicCollections.Add(49931, new SkillMagic(SkillMagic49931)); 
            m_MagicCollections.Add(49932, new SkillMagic(SkillMagic49932));
            m_MagicCollections.Add(49933, new SkillMagic(SkillMagic49933));
 	        m_MagicCollections.Add(49934, new SkillMagic(SkillMagic49934)); 
            m_MagicCollections.Add(49935, new SkillMagic(SkillMagic49935));
            m_MagicCollections.Add(49936, new SkillMagic(SkillMagic49936));
            m_MagicCollections.Add(49937, new SkillMagic(SkillMagic49937)); 
            m_MagicCollections.Add(49938, new SkillMagic(SkillMagic49938));
            m_MagicCollections.Add(49939, new SkillMagic(SkillMagic49939));
            // The sequence jumps from 49939 to 49941 here, so 49940 is the first ID missing inside
            // this long run and has no handler in the table.
            m_MagicCollections.Add(49941, new SkillMagic(SkillMagic49941));
	        m_MagicCollections.Add(49942, new SkillMagic(SkillMagic49942)); 
            m_MagicCollections.Add(49943, new SkillMagic(SkillMagic49943));
            m_MagicCollections.Add(49944, new SkillMagic(SkillMagic49944));
            m_MagicCollections.Add(49945, new SkillMagic(SkillMagic49945)); 
            m_MagicCollections.Add(49946, new SkillMagic(SkillMagic49946));
            m_MagicCollections.Add(49947, new SkillMagic(SkillMagic49947));
            m_MagicCollections.Add(49948, new SkillMagic(SkillMagic49948));
            m_MagicCollections.Add(49949, new SkillMagic(SkillMagic49949));
            m_MagicCollections.Add(49950, new SkillMagic(SkillMagic49950));
            m_MagicCollections.Add(49951, new SkillMagic(SkillMagic49951));
            m_MagicCollections.Add(49952, new SkillMagic(SkillMagic49952));
            // The sequence jumps from 49952 to 49954, so 49953 is not registered. Keeping the
            // ascending order when adding to this run makes such gaps and any repeated key easy to
            // see.
            m_MagicCollections.Add(49954, new SkillMagic(SkillMagic49954));
            m_MagicCollections.Add(49955, new SkillMagic(SkillMagic49955));
            m_MagicCollections.Add(49956, new SkillMagic(SkillMagic49956));
            m_MagicCollections.Add(49957, new SkillMagic(SkillMagic49957));
            m_MagicCollections.Add(49958, new SkillMagic(SkillMagic49958));
            m_MagicCollections.Add(49959, new SkillMagic(SkillMagic49959));
            m_MagicCollections.Add(49960, new SkillMagic(SkillMagic49960));
            m_MagicCollections.Add(49961, new SkillMagic(SkillMagic49961));
            m_MagicCollections.Add(49962, new SkillMagic(SkillMagic49962));
            m_MagicCollections.Add(49963, new SkillMagic(SkillMagic49963));
            m_MagicCollections.Add(49964, new SkillMagic(SkillMagic49964));
            m_MagicCollections.Add(49965, new SkillMagic(SkillMagic49965));
            m_MagicCollections.Add(49966, new SkillMagic(SkillMagic49966));
            m_MagicCollections.Add(49967, new SkillMagic(SkillMagic49967));
            m_MagicCollections.Add(49968, new SkillMagic(SkillMagic49968));
            m_MagicCollections.Add(49969, new SkillMagic(SkillMagic49969));
            m_MagicCollections.Add(49970, new SkillMagic(SkillMagic49970));
            m_MagicCollections.Add(49971, new SkillMagic(SkillMagic49971));
            m_MagicCollections.Add(49972, new SkillMagic(SkillMagic49972));
            m_MagicCollections.Add(49973, new SkillMagic(SkillMagic49973));
            m_MagicCollections.Add(49974, new SkillMagic(SkillMagic49974));
            m_MagicCollections.Add(49975, new SkillMagic(SkillMagic49975));
            m_MagicCollections.Add(49976, new SkillMagic(SkillMagic49976));
            m_MagicCollections.Add(49977, new SkillMagic(SkillMagic49977));
            m_MagicCollections.Add(49978, new SkillMagic(SkillMagic49978));
            m_MagicCollections.Add(49979, new SkillMagic(SkillMagic49979));
            // The sequence jumps from 49979 to 49981, so 49980 is not registered. From 49981 on,
            // every ID up to 50172 is present without exception, 192 handlers in one unbroken
            // stretch.
            m_MagicCollections.Add(49981, new SkillMagic(SkillMagic49981));
            m_MagicCollections.Add(49982, new SkillMagic(SkillMagic49982));
            m_MagicCollections.Add(49983, new SkillMagic(SkillMagic49983));
            m_MagicCollections.Add(49984, new SkillMagic(SkillMagic49984));
            m_MagicCollections.Add(49985, new SkillMagic(SkillMagic49985));
            m_MagicCollections.Add(49986, new SkillMagic(SkillMagic49986));
            m_MagicCollections.Add(49987, new SkillMagic(SkillMagic49987));
            m_MagicCollections.Add(49988, new SkillMagic(SkillMagic49988));
            m_MagicCollections.Add(49989, new SkillMagic(SkillMagic49989));
            m_MagicCollections.Add(49990, new SkillMagic(SkillMagic49990));
            m_MagicCollections.Add(49991, new SkillMagic(SkillMagic49991));
            m_MagicCollections.Add(49992, new SkillMagic(SkillMagic49992));
            m_MagicCollections.Add(49993, new SkillMagic(SkillMagic49993));
            m_MagicCollections.Add(49994, new SkillMagic(SkillMagic49994));
            m_MagicCollections.Add(49995, new SkillMagic(SkillMagic49995));
            m_MagicCollections.Add(49996, new SkillMagic(SkillMagic49996));
            m_MagicCollections.Add(49997, new SkillMagic(SkillMagic49997));
            m_MagicCollections.Add(49998, new SkillMagic(SkillMagic49998));
            m_MagicCollections.Add(49999, new SkillMagic(SkillMagic49999));
            // The run passes from 49999 to 50000 with no break; the keys are plain integers, so
            // crossing the round number changes nothing about how the entry is stored or found.
            m_MagicCollections.Add(50000, new SkillMagic(SkillMagic50000));
            m_MagicCollections.Add(50001, new SkillMagic(SkillMagic50001));
            m_MagicCollections.Add(50002, new SkillMagic(SkillMagic50002));
            m_MagicCollections.Add(50003, new SkillMagic(SkillMagic50003));
            m_MagicCollections.Add(50004, new SkillMagic(SkillMagic50004));
            m_MagicCollections.Add(50005, new SkillMagic(SkillMagic50005));
            m_MagicCollections.Add(50006, new SkillMagic(SkillMagic50006));
            m_MagicCollections.Add(50007, new SkillMagic(SkillMagic50007));
            m_MagicCollections.Add(50008, new SkillMagic(SkillMagic50008));
            m_MagicCollections.Add(50009, new SkillMagic(SkillMagic50009));
            m_MagicCollections.Add(50010, new SkillMagic(SkillMagic50010));
            m_MagicCollections.Add(50011, new SkillMagic(SkillMagic50011));
            m_MagicCollections.Add(50012, new SkillMagic(SkillMagic50012));
            m_MagicCollections.Add(50013, new SkillMagic(SkillMagic50013));
            m_MagicCollections.Add(50014, new SkillMagic(SkillMagic50014));
            m_MagicCollections.Add(50015, new SkillMagic(SkillMagic50015));
            m_MagicCollections.Add(50016, new SkillMagic(SkillMagic50016));
            m_MagicCollections.Add(50017, new SkillMagic(SkillMagic50017));
            m_MagicCollections.Add(50018, new SkillMagic(SkillMagic50018));
            m_MagicCollections.Add(50019, new SkillMagic(SkillMagic50019));
            m_MagicCollections.Add(50020, new SkillMagic(SkillMagic50020));
            m_MagicCollections.Add(50021, new SkillMagic(SkillMagic50021));
            m_MagicCollections.Add(50022, new SkillMagic(SkillMagic50022));
            m_MagicCollections.Add(50023, new SkillMagic(SkillMagic50023));
            m_MagicCollections.Add(50024, new SkillMagic(SkillMagic50024));
            m_MagicCollections.Add(50025, new SkillMagic(SkillMagic50025));
            m_MagicCollections.Add(50026, new SkillMagic(SkillMagic50026));
            m_MagicCollections.Add(50027, new SkillMagic(SkillMagic50027));
            m_MagicCollections.Add(50028, new SkillMagic(SkillMagic50028));
            m_MagicCollections.Add(50029, new SkillMagic(SkillMagic50029));
            m_MagicCollections.Add(50030, new SkillMagic(SkillMagic50030));
            m_MagicCollections.Add(50031, new SkillMagic(SkillMagic50031));
            m_MagicCollections.Add(50032, new SkillMagic(SkillMagic50032));
            m_MagicCollections.Add(50033, new SkillMagic(SkillMagic50033));
            m_MagicCollections.Add(50034, new SkillMagic(SkillMagic50034));
            m_MagicCollections.Add(50035, new SkillMagic(SkillMagic50035));
            m_MagicCollections.Add(50036, new SkillMagic(SkillMagic50036));
            m_MagicCollections.Add(50037, new SkillMagic(SkillMagic50037));
            m_MagicCollections.Add(50038, new SkillMagic(SkillMagic50038));
            m_MagicCollections.Add(50039, new SkillMagic(SkillMagic50039));
            m_MagicCollections.Add(50040, new SkillMagic(SkillMagic50040));
            m_MagicCollections.Add(50041, new SkillMagic(SkillMagic50041));
            m_MagicCollections.Add(50042, new SkillMagic(SkillMagic50042));
            m_MagicCollections.Add(50043, new SkillMagic(SkillMagic50043));
            m_MagicCollections.Add(50044, new SkillMagic(SkillMagic50044));
            m_MagicCollections.Add(50045, new SkillMagic(SkillMagic50045));
            m_MagicCollections.Add(50046, new SkillMagic(SkillMagic50046));
            m_MagicCollections.Add(50047, new SkillMagic(SkillMagic50047));
            m_MagicCollections.Add(50048, new SkillMagic(SkillMagic50048));
            m_MagicCollections.Add(50049, new SkillMagic(SkillMagic50049));
            m_MagicCollections.Add(50050, new SkillMagic(SkillMagic50050));
            m_MagicCollections.Add(50051, new SkillMagic(SkillMagic50051));
            m_MagicCollections.Add(50052, new SkillMagic(SkillMagic50052));
            m_MagicCollections.Add(50053, new SkillMagic(SkillMagic50053));
            m_MagicCollections.Add(50054, new SkillMagic(SkillMagic50054));
            m_MagicCollections.Add(50055, new SkillMagic(SkillMagic50055));
            m_MagicCollections.Add(50056, new SkillMagic(SkillMagic50056));
            m_MagicCollections.Add(50057, new SkillMagic(SkillMagic50057));
            m_MagicCollections.Add(50058, new SkillMagic(SkillMagic50058));
            m_MagicCollections.Add(50059, new SkillMagic(SkillMagic50059));
            m_MagicCollections.Add(50060, new SkillMagic(SkillMagic50060));
            m_MagicCollections.Add(50061, new SkillMagic(SkillMagic50061));
            m_MagicCollections.Add(50062, new SkillMagic(SkillMagic50062));
            m_MagicCollections.Add(50063, new SkillMagic(SkillMagic50063));
            m_MagicCollections.Add(50064, new SkillMagic(SkillMagic50064));
            m_MagicCollections.Add(50065, new SkillMagic(SkillMagic50065));
            m_MagicCollections.Add(50066, new SkillMagic(SkillMagic50066));
            m_MagicCollections.Add(50067, new SkillMagic(SkillMagic50067));
            m_MagicCollections.Add(50068, new SkillMagic(SkillMagic50068));
            m_MagicCollections.Add(50069, new SkillMagic(SkillMagic50069));
            m_MagicCollections.Add(50070, new SkillMagic(SkillMagic50070));
            m_MagicCollections.Add(50071, new SkillMagic(SkillMagic50071));
            m_MagicCollections.Add(50072, new SkillMagic(SkillMagic50072));
            m_MagicCollections.Add(50073, new SkillMagic(SkillMagic50073));
            m_MagicCollections.Add(50074, new SkillMagic(SkillMagic50074));
            m_MagicCollections.Add(50075, new SkillMagic(SkillMagic50075));
            m_MagicCollections.Add(50076, new SkillMagic(SkillMagic50076));
            m_MagicCollections.Add(50077, new SkillMagic(SkillMagic50077));
            m_MagicCollections.Add(50078, new SkillMagic(SkillMagic50078));
            m_MagicCollections.Add(50079, new SkillMagic(SkillMagic50079));
            m_MagicCollections.Add(50080, new SkillMagic(SkillMagic50080));
            m_MagicCollections.Add(50081, new SkillMagic(SkillMagic50081));
            m_MagicCollections.Add(50082, new SkillMagic(SkillMagic50082));
            m_MagicCollections.Add(50083, new SkillMagic(SkillMagic50083));
            m_MagicCollections.Add(50084, new SkillMagic(SkillMagic50084));
            m_MagicCollections.Add(50085, new SkillMagic(SkillMagic50085));
            m_MagicCollections.Add(50086, new SkillMagic(SkillMagic50086));
            m_MagicCollections.Add(50087, new SkillMagic(SkillMagic50087));
            m_MagicCollections.Add(50088, new SkillMagic(SkillMagic50088));
            m_MagicCollections.Add(50089, new SkillMagic(SkillMagic50089));
            m_MagicCollections.Add(50090, new SkillMagic(SkillMagic50090));
            m_MagicCollections.Add(50091, new SkillMagic(SkillMagic50091));
            m_MagicCollections.Add(50092, new SkillMagic(SkillMagic50092));
            m_MagicCollections.Add(50093, new SkillMagic(SkillMagic50093));
            m_MagicCollections.Add(50094, new SkillMagic(SkillMagic50094));
            m_MagicCollections.Add(50095, new SkillMagic(SkillMagic50095));
            m_MagicCollections.Add(50096, new SkillMagic(SkillMagic50096));
            m_MagicCollections.Add(50097, new SkillMagic(SkillMagic50097));
            m_MagicCollections.Add(50098, new SkillMagic(SkillMagic50098));
            m_MagicCollections.Add(50099, new SkillMagic(SkillMagic50099));
            m_MagicCollections.Add(50100, new SkillMagic(SkillMagic50100));
            m_MagicCollections.Add(50101, new SkillMagic(SkillMagic50101));
            m_MagicCollections.Add(50102, new SkillMagic(SkillMagic50102));
            m_MagicCollections.Add(50103, new SkillMagic(SkillMagic50103));
            m_MagicCollections.Add(50104, new SkillMagic(SkillMagic50104));
            m_MagicCollections.Add(50105, new SkillMagic(SkillMagic50105));
            m_MagicCollections.Add(50106, new SkillMagic(SkillMagic50106));
            m_MagicCollections.Add(50107, new SkillMagic(SkillMagic50107));
            m_MagicCollections.Add(50108, new SkillMagic(SkillMagic50108));
            m_MagicCollections.Add(50109, new SkillMagic(SkillMagic50109));
            m_MagicCollections.Add(50110, new SkillMagic(SkillMagic50110));
            m_MagicCollections.Add(50111, new SkillMagic(SkillMagic50111));
            m_MagicCollections.Add(50112, new SkillMagic(SkillMagic50112));
            m_MagicCollections.Add(50113, new SkillMagic(SkillMagic50113));
            m_MagicCollections.Add(50114, new SkillMagic(SkillMagic50114));
            m_MagicCollections.Add(50115, new SkillMagic(SkillMagic50115));
            m_MagicCollections.Add(50116, new SkillMagic(SkillMagic50116));
            m_MagicCollections.Add(50117, new SkillMagic(SkillMagic50117));
            m_MagicCollections.Add(50118, new SkillMagic(SkillMagic50118));
            m_MagicCollections.Add(50119, new SkillMagic(SkillMagic50119));
            m_MagicCollections.Add(50120, new SkillMagic(SkillMagic50120));
            m_MagicCollections.Add(50121, new SkillMagic(SkillMagic50121));
            m_MagicCollections.Add(50122, new SkillMagic(SkillMagic50122));
            m_MagicCollections.Add(50123, new SkillMagic(SkillMagic50123));
            m_MagicCollections.Add(50124, new SkillMagic(SkillMagic50124));
            m_MagicCollections.Add(50125, new SkillMagic(SkillMagic50125));
            m_MagicCollections.Add(50126, new SkillMagic(SkillMagic50126));
            m_MagicCollections.Add(50127, new SkillMagic(SkillMagic50127));
            m_MagicCollections.Add(50128, new SkillMagic(SkillMagic50128));
            m_MagicCollections.Add(50129, new SkillMagic(SkillMagic50129));
            m_MagicCollections.Add(50130, new SkillMagic(SkillMagic50130));
            m_MagicCollections.Add(50131, new SkillMagic(SkillMagic50131));
            m_MagicCollections.Add(50132, new SkillMagic(SkillMagic50132));
            m_MagicCollections.Add(50133, new SkillMagic(SkillMagic50133));
            m_MagicCollections.Add(50134, new SkillMagic(SkillMagic50134));
            m_MagicCollections.Add(50135, new SkillMagic(SkillMagic50135));
            m_MagicCollections.Add(50136, new SkillMagic(SkillMagic50136));
            m_MagicCollections.Add(50137, new SkillMagic(SkillMagic50137));
            m_MagicCollections.Add(50138, new SkillMagic(SkillMagic50138));
            m_MagicCollections.Add(50139, new SkillMagic(SkillMagic50139));
            m_MagicCollections.Add(50140, new SkillMagic(SkillMagic50140));
            m_MagicCollections.Add(50141, new SkillMagic(SkillMagic50141));
            m_MagicCollections.Add(50142, new SkillMagic(SkillMagic50142));
            m_MagicCollections.Add(50143, new SkillMagic(SkillMagic50143));
            m_MagicCollections.Add(50144, new SkillMagic(SkillMagic50144));
            m_MagicCollections.Add(50145, new SkillMagic(SkillMagic50145));
            m_MagicCollections.Add(50146, new SkillMagic(SkillMagic50146));
            m_MagicCollections.Add(50147, new SkillMagic(SkillMagic50147));
            m_MagicCollections.Add(50148, new SkillMagic(SkillMagic50148));
            m_MagicCollections.Add(50149, new SkillMagic(SkillMagic50149));
            m_MagicCollections.Add(50150, new SkillMagic(SkillMagic50150));
	        // This line is tab-indented like several others in the method; it is an ordinary
	        // registration of 50151 and sits in the unbroken 49981–50172 stretch.
	        m_MagicCollections.Add(50151, new SkillMagic(SkillMagic50151));
            m_MagicCollections.Add(50152, new SkillMagic(SkillMagic50152));
            m_MagicCollections.Add(50153, new SkillMagic(SkillMagic50153));
            m_MagicCollections.Add(50154, new SkillMagic(SkillMagic50154));
            m_MagicCollections.Add(50155, new SkillMagic(SkillMagic50155));
            m_MagicCollections.Add(50156, new SkillMagic(SkillMagic50156));
            m_MagicCollections.Add(50157, new SkillMagic(SkillMagic50157));
            m_MagicCollections.Add(50158, new SkillMagic(SkillMagic50158));
            m_MagicCollections.Add(50159, new SkillMagic(SkillMagic50159));
            m_MagicCollections.Add(50160, new SkillMagic(SkillMagic50160));
            m_MagicCollections.Add(50161, new SkillMagic(SkillMagic50161));
            m_MagicCollections.Add(50162, new SkillMagic(SkillMagic50162));
            m_MagicCollections.Add(50163, new SkillMagic(SkillMagic50163));
            m_MagicCollections.Add(50164, new SkillMagic(SkillMagic50164));
            m_MagicCollections.Add(50165, new SkillMagic(SkillMagic50165));
            m_MagicCollections.Add(50166, new SkillMagic(SkillMagic50166));
            m_MagicCollections.Add(50167, new SkillMagic(SkillMagic50167));
            m_MagicCollections.Add(50168, new SkillMagic(SkillMagic50168));
            m_MagicCollections.Add(50169, new SkillMagic(SkillMagic50169));
            m_MagicCollections.Add(50170, new SkillMagic(SkillMagic50170));
            m_MagicCollections.Add(50171, new SkillMagic(SkillMagic50171));
            // 50172 is the last ID of the long run. The next entry is 51000, so IDs 50173 to 50999
            // have no handler.
            m_MagicCollections.Add(50172, new SkillMagic(SkillMagic50172));

            // 51000 stands alone between blank lines, registered the same way as every other
            // entry.
            m_MagicCollections.Add(51000, new SkillMagic(SkillMagic51000));

            // 51001 starts a short run that continues without gaps to 51005.
            m_MagicCollections.Add(51001, new SkillMagic(SkillMagic51001));
            m_MagicCollections.Add(51002, new SkillMagic(SkillMagic51002));
            // The method bound here is spelled SKillMagic51003, with a capital K in second place.
            // C# identifiers are case-sensitive, so the delegate binds to the method with exactly
            // this spelling; the key 51003 still matches the number in the name.
            m_MagicCollections.Add(51003, new SkillMagic(SKillMagic51003));
            m_MagicCollections.Add(51004, new SkillMagic(SkillMagic51004));
            // 51005 closes the 51001–51005 run. The only entry after it is 60000, under its own
            // header, which is the highest ID this method registers, and no ID from 51006 to 59999
            // gets a handler.
            m_MagicCollections.Add(51005, new SkillMagic(SkillMagic51005));

            //活動用技能
            m_MagicCollections.Add(60000, new SkillMagic(SkillMagic60000));
        }

        #endregion
    }
}
