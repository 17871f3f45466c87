/*
 * Implements a simple keyed store as an ArrayList of DatabaseParam pairs. Each key is a table
 * prefix from DatabaseTab followed by a record id; for example, itemTab with id 1001 gives
 * "IE1001". The loaders fill the store through SetObject. FindById scans the list in insertion
 * order and returns the data of the first entry whose key matches.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Linq;

namespace Solleren.Data
{
    public class DatabaseParam
    {
        //テーブル名＋ＩＤ
        public string IdName { get; set; }
        //データ
        public System.Object Data { get; set; }
    }

    /// <summary>
    /// Key prefixes that keep records from different tables apart when their numeric ids are the
    /// same.
    /// </summary>
    public class DatabaseTab
    {
        //アイテムデータテーブル
        public const string itemTab = "IE";
        //地域データテーブル
        public const string zoneTab = "MM";
        //プライムデータテーブル
        public const string primeTab = "PM";
		//装備データテーブル
		public const string equipTab = "EQ";
		//発動スキルデータテーブル
		public const string skillTab = "SK";
		
		//文字列データテーブル
		public const string stringTab = "ST";
		//匿名データテーブル
		public const string dummyNameTab = "DNM";
        //戦闘動作データテーブル
        public const string battleMotionTab = "BM";
        //地域名データテーブル
        public const string zoneNameTab = "ZM";
        //敵データテーブル
        public const string enemyinfoTab = "EN";
        //サウンドデータテーブル
        public const string soundTab = "SD";
        //紋章データテーブル
        public const string symbolInfoTab = "SY";
    }

    public class Database : ArrayList
    {

        public Database () { }

        /*********************
         * @brief　データベースにデータを登録する
         * 引数1　登録時のIDとなる文字列
         * 引数2　登録するデータ
         * 戻り値　成功・・・true/失敗・・・false
            */
        public bool SetObject(string idname, System.Object obj)
        {
            // Null data is rejected, so a null from FindById always means the key was not found.
            if (obj == null)
            {
                return false;
            }
            if (idname == null)
            {
                return false;
            }

            // No duplicate check is made. A second entry under the same key is stored, but
            // FindById never returns it because the earlier entry matches first.
            DatabaseParam param = new DatabaseParam();
            param.IdName = idname;
            param.Data = obj;
            Add(param);

            return true;
        }

        /***********************
         * @brief　データベースからデータを探す
         * 引数1　探す時のIDとなる文字列
         * 戻り値　見つかったデータ・・・データ/見つからなかった・・・null
            */
        public System.Object FindById(string idname)
        {
            // A linear scan, so lookup time grows with the number of entries. Cast throws if
            // anything other than a DatabaseParam was added through the ArrayList methods.
            return this.Cast<DatabaseParam>().Where(dp => dp.IdName == idname).Select(dp => dp.Data).FirstOrDefault();
        }
    }

} // Solleren.Data
