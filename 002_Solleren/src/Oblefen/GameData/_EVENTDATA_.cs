namespace Oblefen.GameData
{
	/// <summary>
	/// Event row loaded from the data table; field initialisers read the current row's columns
	/// before the constructor body runs.
	/// </summary>
	public class _EVENTDATA_ : _GAMEDATA_<_EVENTDATA_>
	{
        public const uint FLAG_CLOSE_EXIT               = 0x00000040;

        public const int ACTION_TALK_EX = 38;

        public const uint BEGINNER_TUTORIAL_START_ID = 2200501;
        public const uint BEGINNER_TUTORIAL_END_ID = 2201000;

        // 유형
        public uint uFlag = GetUInt("flag");           // 이벤트 특성
        public uint uFaceIcon = GetUInt("l_icon");        // 이벤트 대화시 표출되는 얼굴 이미지 ID
        public string pName = GetString("name");         // 이벤트 대화시 등장하는 이름
        public string pSpeech = GetString("speech");       // 이벤트 대화 스트링
        public byte cIconFlag = GetByte("icon_flag");             // 이벤트 등장시 말풍선 아이콘

        // 액션
        public int nAction = GetInt("action");           // 이벤트가 발생시키는 액션 종류
        public int[] nParam = GetintToArray("param", 10); // 이벤트 발생 액션이 필요로 하는 파라메터
        public int[] nTarget = GetintToArray("target", 5); // 이벤트 발생 액션의 타겟 종류
        
        // 선택지
        public string[] pSelect = GetStringToArray("select", 5);        // 선택지 표출 스트링

        // 조건
        public int[] nCond = GetintToArray("cond", 5);                // 선택지 활성화 조건의 타입 (Event.Const.xml 참조)
        public int[,] nCond_param = GetintToArray2("cond", 5, "_param", 3); // 선택지 활성화 조건의 근거가 되는 수치

		// 점프
        public int[] nJump = GetIntArray("jump");           // 선택지 선택시 이동될 이벤트 코드

        public byte cBagCheck = GetByte("bagcheck"); // 이벤트 시작 시 장비창 체크 여부
		public _EVENTDATA_()
		{
            // Beginner tutorial events always get the close-exit flag, whatever the row's own flag
            // column says.
            if (IsBeginnerTutorialID(id) == true)
            {
                uFlag |= FLAG_CLOSE_EXIT;
            }
        }

        /// <summary>
        /// True for ids in the inclusive range 2200501 to 2201000, and for the two listed single
        /// ids; every other id is false.
        /// </summary>
        public static bool IsBeginnerTutorialID(uint uEventID)
        {
            if (uEventID >= BEGINNER_TUTORIAL_START_ID &&
                uEventID <= BEGINNER_TUTORIAL_END_ID)
            {
                return true;
            }

            if ((uEventID == 9999679) ||
               (uEventID == 9999779))
            {
                return true;
            }

            return false;
        }
	}
}
