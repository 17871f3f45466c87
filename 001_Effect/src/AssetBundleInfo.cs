/*
 * Holds the descriptive data for one asset bundle: version text and number, file name, size, MD5
 * string, a needload string and URL, plus the WWW download link and a load state. Every member is
 * a plain get/set property over a private field with no checks, so any caller can overwrite any
 * value at any time. Any ordering of State changes or agreement between fields has to be kept by
 * the code that uses this class.
 */
using UnityEngine;


    public class AssetBundleInfo
    {
        //标识ab资源状态，指示ab资源当前的状态，如正在加载、等待挂载、已经挂载
        public enum ASSTATE
        {
            /// <summary>
            /// The members take the default values 0, 1 and 2, so a new instance's State starts as
            /// STATE_NOTLOADING, the zero value, until something sets it.
            /// </summary>
            STATE_NOTLOADING,
            STATE_LOADING,
            SATAE_MOUNT,
        }
        
        //ab资源属性
        private string version;
        /// <summary>
        /// Version is a string and VersionNum further down is an int; they are set separately and
        /// nothing here keeps them consistent.
        /// </summary>
        public string Version
        {
            get
            {
                return version;
            }
            set
            {
                version = value;
            }
        }

        private string filename;
        public string Filename
        {
            get
            {
                return filename;
            }
            set
            {
                filename = value;
            }
        }

        private long size;
        /// <summary>
        /// A long, so sizes beyond the int range fit.
        /// </summary>
        public long Size
        {
            get
            {
                return size;
            }
            set
            {
                size = value;
            }
        }

        private string md5;
        /// <summary>
        /// Stored as given; nothing here computes or compares a hash.
        /// </summary>
        public string Md5
        {
            get
            {
                return md5;
            }
            set
            {
                md5 = value;
            }
        }

        private string needload;
        /// <summary>
        /// Kept as a string, not a bool, so its meaning depends on the text callers store.
        /// </summary>
        public string Needload
        {
            get
            {
                return needload;
            }
            set
            {
                needload = value;
            }
        }

        private string url;
        public string URL
        {
            get
            {
                return url;
            }
            set
            {
                url = value;
            }
        }

        //表示下载连接
        private WWW link;
        /// <summary>
        /// Holds the WWW object by reference only; this class neither starts nor releases the
        /// request.
        /// </summary>
        public WWW Link
        {
            get
            {
                return link;
            }
            set
            {
                link = value;
            }
        }

        private int versionnum;
        public int VersionNum
        {
            get
            {
                return versionnum;
            }
            set
            {
                versionnum = value;
            }
        }

        //标识AssetBundle数据的状态
        private ASSTATE state;
        /// <summary>
        /// No transition rules are enforced, so any state can follow any other.
        /// </summary>
        public ASSTATE State
        {
            get
            {
                return state;
            }
            set
            {
                state = value;
            }
        }
    }
