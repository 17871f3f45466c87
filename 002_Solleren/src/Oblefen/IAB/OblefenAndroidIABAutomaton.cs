/*
 * Android in-app billing bridge. Each static method of OblefenIABTracker gets the Unity current
 * activity through OblefenJAVABase, calls one Java method on it by name, passes strings and ints
 * through, and returns the Java bool or string. The in-file comments give the expected order:
 * register every product with PushProduct, then poll ProductDataReady, start a purchase with
 * AskToBuy, and report a granted item with AskToConfirm. Pending purchase data is read back with
 * GetProcessPurchase, GetProcessPurchaseSignature, HasProcessData, PopWaitProcessData and
 * IsProcessDataEmpty. IABData is a small record of a product id, server list id and managed type
 * whose properties cannot be changed after construction.
 */
using UnityEngine;

namespace Oblefen.IAB
{
    /// <summary>
    /// Values are numbered implicitly (inapp 0, subs 1, POINTMALL 2), so reordering members changes
    /// their numeric values.
    /// </summary>
    public enum MANAGERTYPE
    {
        inapp = 0, subs, POINTMALL
    }

    public class OblefenIABTracker : JAVABase.OblefenJAVABase
    {
        private const string OblefenAndroidIABJClass = "com.oblefen.android.iabhelper.util.OblefenIabHelper";
        /// <summary>
        /// These names are looked up on the current activity by string at call time, so a mismatch
        /// appears only as a run-time failure of the wrapper that uses it.
        /// </summary>
        private const string PushProductMethod = "pushOblefenDeatail";
        private const string AskToBuyMethod = "tryToStartPurchaseFlow";
        private const string AskToConfirmMethod = "tryToConsumePurchase";
        private const string ResetAllProductsMethod = "eraseOblefenDeatail";
        private const string PushPassProcessMethod = "eraseProcessPurchase";
        private const string IsMyCardMethod = "isMyCard";
        private const string IsIABReadyMethod = "isGooglePlayReady";
        private const string IsContainMethod = "hasOblefenDeatail";
        private const string IsProductReadyMethod = "isProductReady";

        private const string GetProductMethod = "getSkuDetails";
        private const string GetProcessPurchaseMethod = "getProcessPurchase";
        private const string GetProcessPurchaseSignatureMethod = "getProcessPurchaseSignature";

        private const string TryToRestoreVirtualPointMethod = "tryToRestoreVirtualPoint";
        private const string PopWaitProcessDataMethod = "popWaitProcessData";

        private const string RequestProductMethod = "RequestProduct";
        
        private const string IsProcessDataEmptyMethod = "isWaitProcessDataEmpty";
        private const string HasProcessDataMethod = "hasWaitProcessData";

        // 아이템 Refund후 호출
        public static void TryToRestoreVirtualPoint()
        {
            // Like every wrapper here, it disposes the class and activity references as soon as
            // the single Java call returns.
            using (AndroidJavaClass UnityPlayerActivity = GetUnityPlayerActivity())
            {
                using (AndroidJavaObject currentActivity = GetCurrentActivity(UnityPlayerActivity))
                {
                    currentActivity.Call(TryToRestoreVirtualPointMethod);
                }
            }
        }

        /// <summary>
        /// 이미 유저에게 아이템을 지급하였음을 마켓에 알리세요. 마켓에 알리지 않으면 유저에게 지급된 아이템이 리버스 됩니다.
        /// </summary>
        public static void AskToConfirm(string notificationId)
        {
            using (AndroidJavaClass UnityPlayerActivity = GetUnityPlayerActivity())
            {
                using (AndroidJavaObject currentActivity = GetCurrentActivity(UnityPlayerActivity))
                {
                    currentActivity.Call(AskToConfirmMethod, notificationId);
                }
            }
        }

        public static void ResetAllProducts()
        {
            using (AndroidJavaClass UnityPlayerActivity = GetUnityPlayerActivity())
            {
                using (AndroidJavaObject currentActivity = GetCurrentActivity(UnityPlayerActivity))
                {
                    currentActivity.Call(ResetAllProductsMethod);
                }
            }
        }

        /// <summary>
        /// Arguments are forwarded in this exact order. nListID travels as a Java int, and
        /// ManagedType as a string, not as the MANAGERTYPE enum.
        /// </summary>
        public static void PushProduct(string ProductId, string ProductPrice, string ProductDescript, int nListID, string ManagedType)
        {
            using (AndroidJavaClass UnityPlayerActivity = GetUnityPlayerActivity())
            {
                using (AndroidJavaObject currentActivity = GetCurrentActivity(UnityPlayerActivity))
                {
                    currentActivity.Call(PushProductMethod, ProductId, ProductPrice, ProductDescript, nListID, ManagedType);
                }
            }
        }

        // 반드시 프로덕트 PushProduct의 수행이 끝나야 정상적인 값을 얻어 낼 수 있음
		// 반드시 모든 IAB 항목에 대해서 푸시 프로덕트를 완료해야 함
        public static bool ProductDataReady()
        {
            // Initial false is replaced by the Java result; per the existing comment, the value is
            // meaningful only after all products were pushed.
            bool result = false;

            using (AndroidJavaClass UnityPlayerActivity = GetUnityPlayerActivity())
            {
                using (AndroidJavaObject currentActivity = GetCurrentActivity(UnityPlayerActivity))
                {
                    result = currentActivity.Call<bool>(IsProductReadyMethod);
                }
            }

            return result;
        }

        /// <summary>
        /// pPayLoad and pPayLoadSplit are forwarded unchanged; the returned bool comes straight
        /// from the Java purchase-start call.
        /// </summary>
        public static bool AskToBuy(string pProductID, string pPayLoad, string pPayLoadSplit)
        {
            bool result = false;
            using (AndroidJavaClass UnityPlayerActivity = GetUnityPlayerActivity())
            {
                using (AndroidJavaObject currentActivity = GetCurrentActivity(UnityPlayerActivity))
                {
                    result = currentActivity.Call<bool>(AskToBuyMethod, pProductID, pPayLoad, pPayLoadSplit);
                }
            }

            return result;
        }

		// GPApplication.UnfinishedItemDataOrder 의 높은 Index부터 시도해야 함
        public static void PushPassProcess(string PushPassProcess)
        {
            using (AndroidJavaClass UnityPlayerActivity = GetUnityPlayerActivity())
            {
                using (AndroidJavaObject currentActivity = GetCurrentActivity(UnityPlayerActivity))
                {
                    // The single string argument is handed to the Java method unchanged.
                    currentActivity.Call(PushPassProcessMethod, PushPassProcess);
                }
            }
        }

		// 로그아웃 또는 시스템오류 등으로 게임이 바뀔 때 유저 프로세스 지움.
        public static void eraseProcessData()
        {
            using (AndroidJavaClass UnityPlayerActivity = GetUnityPlayerActivity())
            {
                using (AndroidJavaObject currentActivity = GetCurrentActivity(UnityPlayerActivity))
                {
                    // Uses the same Java method name as PushPassProcess but passes no arguments,
                    // so it resolves to a zero-argument overload of that method.
                    currentActivity.Call(PushPassProcessMethod);
                }
            }
        }

		// 대중국 MyCard 통제 목적
        public static bool isMyCard()
        {
            bool result = false;
            using (AndroidJavaClass UnityPlayerActivity = GetUnityPlayerActivity())
            {
                using (AndroidJavaObject currentActivity = GetCurrentActivity(UnityPlayerActivity))
                {
                    // The returned flag comes directly from the Java side; this wrapper adds no
                    // logic of its own.
                    result = currentActivity.Call<bool>(IsMyCardMethod);
                }
            }
            return result;
        }

		// GooglePlayIAB가 유요한지를 리턴함. 마이카드 용
        public static bool IsIABReady()
        {
            bool result = false;

            using (AndroidJavaClass UnityPlayerActivity = GetUnityPlayerActivity())
            {
                using (AndroidJavaObject currentActivity = GetCurrentActivity(UnityPlayerActivity))
                {
                    result = currentActivity.Call<bool>(IsIABReadyMethod);
                }
            }
            return result;
        }

		// 해당 상품이 등록되었는가
        public static bool IsContain(string ProductId)
        {
            bool result = false;
            using (AndroidJavaClass UnityPlayerActivity = GetUnityPlayerActivity())
            {
                using (AndroidJavaObject currentActivity = GetCurrentActivity(UnityPlayerActivity))
                {
                    // ProductId is compared on the Java side against products previously
                    // registered through PushProduct.
                    result = currentActivity.Call<bool>(IsContainMethod, ProductId);
                }
            }

            return result;
        }

        public static string GetProcessPurchase(string pDeveLoperPayLoad)
        {
            string result = null;
            using (AndroidJavaClass UnityPlayerActivity = GetUnityPlayerActivity())
            {
                using (AndroidJavaObject currentActivity = GetCurrentActivity(UnityPlayerActivity))
                {
                    // Looks up pending purchase data by developer payload; the result can be null
                    // if the Java side returns null.
                    result = currentActivity.Call<string>(GetProcessPurchaseMethod, pDeveLoperPayLoad);
                }
            }
            return result;
        }

        public static string GetProcessPurchaseSignature(string pDeveLoperPayLoad)
        {
            string result = null;
            using (AndroidJavaClass UnityPlayerActivity = GetUnityPlayerActivity())
            {
                using (AndroidJavaObject currentActivity = GetCurrentActivity(UnityPlayerActivity))
                {
                    // Fetches the signature for the same payload used with GetProcessPurchase, so
                    // the two are read as a pair.
                    result = currentActivity.Call<string>(GetProcessPurchaseSignatureMethod, pDeveLoperPayLoad);
                }
            }

            return result;
        }

        public static string PopWaitProcessData()
        {
            string result = null;
            using (AndroidJavaClass UnityPlayerActivity = GetUnityPlayerActivity())
            {
                using (AndroidJavaObject currentActivity = GetCurrentActivity(UnityPlayerActivity))
                {
                    // Takes no argument and returns whatever string the Java side hands back, or
                    // null.
                    result = currentActivity.Call<string>(PopWaitProcessDataMethod);
                }
            }
            return result;
        }

        public static bool HasProcessData(string pDeveLoperPayLoad)
        {
            bool result = false;
            using (AndroidJavaClass UnityPlayerActivity = GetUnityPlayerActivity())
            {
                using (AndroidJavaObject currentActivity = GetCurrentActivity(UnityPlayerActivity))
                {
                    // Asks whether pending data exists for this developer payload, the same key
                    // used by GetProcessPurchase.
                    result = currentActivity.Call<bool>(HasProcessDataMethod, pDeveLoperPayLoad);
                }
            }

            return result;
        }

        public static void RequestProduct(string receivedStringCode)
        {
            using (AndroidJavaClass UnityPlayerActivity = GetUnityPlayerActivity())
            {
                using (AndroidJavaObject currentActivity = GetCurrentActivity(UnityPlayerActivity))
                {
                    // receivedStringCode is forwarded unchanged and nothing is returned to the
                    // caller.
                    currentActivity.Call(RequestProductMethod, receivedStringCode);
                }
            }

        }

        public static bool IsProcessDataEmpty()
        {
            bool result = false;
            using (AndroidJavaClass UnityPlayerActivity = GetUnityPlayerActivity())
            {
                using (AndroidJavaObject currentActivity = GetCurrentActivity(UnityPlayerActivity))
                {
                    // Default false is overwritten by the Java answer.
                    result = currentActivity.Call<bool>(IsProcessDataEmptyMethod);
                }
            }

            return result;
        }

    }

    public class IABData
    {
        /// <summary>
        /// Private setters mean the values are fixed once a constructor has set them.
        /// </summary>
        public string PRODUCTID { get; private set; }
        public MANAGERTYPE MANAGERTYPE { get; private set; }
        public int SERVERLISTID { get; private set; }

        /// <summary>
        /// The two-argument form fixes MANAGERTYPE to inapp; use the three-argument form for subs
        /// or POINTMALL.
        /// </summary>
        public IABData(string pProudctID, int nListID)
        {
            PRODUCTID = pProudctID;
            MANAGERTYPE = MANAGERTYPE.inapp;
            SERVERLISTID = nListID;
        }

        public IABData(string pProudctID, int nListID, MANAGERTYPE ManagedType)
        {
            PRODUCTID = pProudctID;
            MANAGERTYPE = ManagedType;
            SERVERLISTID = nListID;
        }
    }
}
