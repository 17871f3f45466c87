/*
 * Holds the player's parameters. The id, name and level can come from CharacterBaseInformation.
 * Basic and total stat points are byte arrays indexed by the BasicPoint enum, with a property for
 * each stat. Jobs are expanded from a bit flag plus a compact data array. Magic levels are packed
 * as two 4-bit values per byte and read and written only through GetMagicLevel and SetMagicLevel.
 */
using System;
using Oblefen.GameData;
using SP = Oblefen.GameData._GAMEDATA_.BasicPoint;
using Solleren.Network;
using Solleren.Network.Protocols.Structure;
using Solleren.Network.Protocols.GameClient.GameServer;

namespace Solleren.Data
{
	public class PlayerParams
	{
		/* ここに入っているパラメータは起動時に取得したきり更新しない、というのが前提 */
		
		public uint Id
		{
			get;
			set;
		}
	
	    //テーブル名＋ＩＤ
	    public string IdName
	    {
	        get;
	        set;
	    }
		
		public bool IsUpdata
		{
		    get;
		    set;
		}
	
		public ulong ulMapID;					//マップID

		public string DisplayName;				//表示名

		public byte Level;						//表示レベル
		public byte cGuardian;					//探索者・・・０１～１５ ハーバリスト・・・余り
		public byte cAlign;						//戦闘傾向・・・０～木森～１５～水川～３０～火炎～４５～土石～６０

		public long Exp;						//今の経験値
		public long LastExp;					//１つ前のレベルに必要な経験値
		public long NextExp;					//次のレベルまでの必要な経験値
		public int m_nAP;						//アクション　ポイント
		public int m_nVIPLevel;					//VIPレベル
		
		public byte Gender;						//性別

		public uint Gold;						//お金
		public int m_nMaxWeight;				//積載量
		public _STAGEDATA_ m_RebornMap;			//リスポーンマップ
      
		/* 基本ステイタス */
		public ushort m_uBasicPoint;			//ピローポイント
		/// <summary>
		/// Sized by BasicPoint.NUM; the Basic and Total properties index this array and
		/// m_cTotalPoint by enum value.
		/// </summary>
		public byte[] m_cBasicPoint = new byte[(int)SP.NUM]; //basic point 基礎ピローポイント数
		public int m_nMaxHP;					//max hp
		public int m_nMaxMP;					//max mp
		public int m_nHP;						//hp
		public int m_nMP;						//mp

		/* 戦闘ステイタス */
		public int m_nAttack;					//attack
		public int m_nDefend;					//defend
		public int m_nMagicAttack;				//magic attack
		public int m_nMagicDefend;				//magic defend
		public int m_nHit;						//hit
		public int m_nDodge;					//dodge
		public int m_nCritical;					//critical
		
		//属性別の耐性値?
		public int[] m_nElementResist = new int[_GAMEDATA_.ELEMENT_NUM];
		
		public byte[] m_cTotalPoint = new byte[(int)SP.NUM];	//total point 装備込み・ステ画面表示・ステロード

		/* ジョブ */
		public DB_JOB_DATA[] m_Jobs;			//ジョブ一覧

		public byte m_cJobSlot;					//ジョブスロット

		public long m_qLastJobExp;				//ジョブ経験値（ジョブレベルの必要経験値）
		public long m_qNextJobExp;				//ジョブ達成経験値（次のジョブレベルへの必要経験値）

		/* 魔法 */
		/* b[n]     : 4bit 魔法レベル （m_nMagicSkill * 2 + 1 を第1要素として、
			               　		第2要素 : 上位側（4bit左シフト）、 第3要素 : 下位側）
           第1要素値  :using(MAGIC) (ユーザー指定魔法), 0xFF(未習得)
           上記は魔法データに存在する。当初のアイデア中では、
           「スロットによるボーナスは、全職業に渡って送付する」事を
           テーブルに於いて表現して居た */
		public byte[] m_cMagicLevels = new byte[(_MAGICDATA_.g_uMaxJobMagicGroups + 1) / 2];	//起動時の情報

		//売却割合 nullableしたい・・・（アイテムの差し替えが時間かかるので申し訳ないがこの方法で）
		public int  m_nExpensiveSellRate; //高額品の売却割合（No / 10000）

        //鍵を持っているかのフラグ
        public bool m_bUnuse;

        //外見表現用 general.JSONくらいでしか使われて居ないので性能に注意
        public uint[] Avatar_Base;

		/// <summary>
		/// Leaves m_Jobs and Avatar_Base null until they are loaded.
		/// </summary>
		public PlayerParams() { }
		
		/************
		 * キャラクターベース情報から初期化
		 */
		public PlayerParams( CharacterBaseInformation info )
		{
			// Only the id, name and level are taken from the base information.
			Id = info.id;
			DisplayName = info.name;
			Level = info.level;
		}

		public int GetGuardianIndex()
		{
			// The high nibble is the index; for example, 0x3A gives index 3.
			return (int)(((int)cGuardian) >> 4) & 0x0f;
		}

		public int GetGuardianLevel()
		{
			// The low nibble is the level; for example, 0x3A gives level 10.
			return (int)(((int)cGuardian)) & 0x0f;
		}

		public byte BasicSTR { get { return m_cBasicPoint[(int)SP.STR]; } set { m_cBasicPoint[(int)SP.STR] = value;} }
		public byte BasicVIT { get { return m_cBasicPoint[(int)SP.VIT]; } set { m_cBasicPoint[(int)SP.VIT] = value;} }
		public byte BasicINT { get { return m_cBasicPoint[(int)SP.INT]; } set { m_cBasicPoint[(int)SP.INT] = value;} }
		public byte BasicFAI { get { return m_cBasicPoint[(int)SP.FAI]; } set { m_cBasicPoint[(int)SP.FAI] = value;} }
		public byte BasicDEX { get { return m_cBasicPoint[(int)SP.DEX]; } set { m_cBasicPoint[(int)SP.DEX] = value;} }
		public byte BasicAGI { get { return m_cBasicPoint[(int)SP.AGI]; } set { m_cBasicPoint[(int)SP.AGI] = value;} }

		public byte TotalSTR { get { return m_cTotalPoint[(int)SP.STR]; } set { m_cTotalPoint[(int)SP.STR] = value;} }
		public byte TotalVIT { get { return m_cTotalPoint[(int)SP.VIT]; } set { m_cTotalPoint[(int)SP.VIT] = value;} }
		public byte TotalINT { get { return m_cTotalPoint[(int)SP.INT]; } set { m_cTotalPoint[(int)SP.INT] = value;} }
		public byte TotalFAI { get { return m_cTotalPoint[(int)SP.FAI]; } set { m_cTotalPoint[(int)SP.FAI] = value;} }
		public byte TotalDEX { get { return m_cTotalPoint[(int)SP.DEX]; } set { m_cTotalPoint[(int)SP.DEX] = value;} }
		public byte TotalAGI { get { return m_cTotalPoint[(int)SP.AGI]; } set { m_cTotalPoint[(int)SP.AGI] = value;} }

		/*********************
		 * @brief マスタジョブ情報を読み取る。
		 */
		public void LoadJobs( ulong flag, DB_JOB_DATA[] datas )
		{
			uint uMaxKey = _GAMEDATA_<uint, _JOBDATA_>.GetMaxKey();
			
			//ジョブ管轄
			this.m_Jobs = new DB_JOB_DATA[uMaxKey + 1];

			int dataindex = 0;
			for ( int index = 0; index < m_Jobs.Length; ++index ) {
				
				// Bit n of flag says whether slot n comes from datas. Entries are taken in order,
				// for set bits only. For example, flag 0b101 gives slot 0 = datas[0], slot 1 =
				// default, slot 2 = datas[1]. datas must hold at least as many entries as there
				// are set bits.
				if ( 0 == ( flag & (((ulong)1)<<index) ) ) {
					m_Jobs[index] = DB_JOB_DATA.GetDefaultJobData();
				} else {
					m_Jobs[index] = datas[ dataindex++ ];
				}
			}
		}
        
		//魔法レベルのデータを取得する
		//速度向上のマクロ処理
		//(b[n]+(m_nMagicSkill % 2)*16- m_nMagicSkill+ 1) / 2 : // magiclevel
        public int GetMagicLevel(uint group)
        {
			// Groups 1 and 2 share byte 0, groups 3 and 4 share byte 1, and so on. Group 0 wraps
			// in unsigned subtraction to a huge position, so the call returns 0.
			uint  uPos = (group - 1) / 2;
			if( uPos >= this.m_cMagicLevels.Length ) return 0;

			// Odd groups sit in the high nibble and even groups in the low nibble. For example,
			// byte 0x52 gives 5 for group 1 and 2 for group 2.
			if ( group % 2 != 0 ) //this.m_nMagicSkill % 2 == 偶数 を意味する
        	{
            	return ( (int)m_cMagicLevels[ uPos ] ) / 16;
        	}
        	else
        	{
            	return ( (int)m_cMagicLevels[ uPos ] ) % 16;
        	}
        }

		public void SetMagicLevel( uint group, int level )
		{
        	// A nibble holds only 0 to 15, so other levels are ignored without any change.
        	if(level < 0 || level >= 16) return; //無効値

			uint uPos = ( group - 1 ) / 2;
        	if( uPos >= this.m_cMagicLevels.Length ) return;

			if (group % 2 != 0 ) { //this.m_nMagicSkill %2 == 偶数を意味する 
            	// Replaces the high nibble and keeps the low one; for example, 0x52 with level 7
            	// becomes 0x72.
            	this.m_cMagicLevels[ uPos ] = (byte)( level * 16 + this.m_cMagicLevels[ uPos ] % 16 );
        	} else {
            	// Keeps the high nibble and replaces the low one; for example, 0x52 with level 9
            	// becomes 0x59.
            	this.m_cMagicLevels[ uPos ] = (byte)( this.m_cMagicLevels[ uPos ] / 16 * 16 + level );
			}
		}

		/* load the magic sets */
		public void LoadMagics( byte[] magic_level )
		{
            //魔法のセットアップ
            if (magic_level == null)
            {
                // Null input clears every level. Longer input is cut to the array length. Shorter
                // input is copied, and the remaining bytes are zeroed.
                Array.Clear( this.m_cMagicLevels, 0, this.m_cMagicLevels.Length );
            }
            else if (magic_level.Length >= this.m_cMagicLevels.Length)
            {//足りない分は捨てる
                Array.Copy( magic_level, this.m_cMagicLevels, this.m_cMagicLevels.Length );
            }
            else
            {//足りてない分はクリア
                Array.Copy( magic_level, this.m_cMagicLevels, magic_level.Length );
                Array.Clear( this.m_cMagicLevels, magic_level.Length, ( this.m_cMagicLevels.Length - magic_level.Length ) );
            }
		}
		
		public void Initialize() {
		}
	}
}
