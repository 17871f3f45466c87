/*
 * Sets the GUI camera's orthographic size at startup, then refreshes the EZGUI layout. Every
 * EZScreenPlacement under the camera is repositioned and every pixel-perfect sprite is bound to
 * the camera. A positive guiCameraOrthographicSize is used as it stands; zero or less falls back
 * to half the aspect-adjusted screen height. The largest 3:2 size that fits the screen is also
 * computed and logged.
 */
using UnityEngine;
using Solleren.Utils;

/// <summary>Resnapを稼働させるためのコントローラクラス</summary>
public class GUIController2 : MonoBehaviour
{
    // アタッチしたカメラがUIレイヤをRenderingできないためのQUICKFIX
    public Camera guiCamera = null;

    /* EZGUIのズーム（正投影カメラの視野に相当）を調整するための値
     * サイズ（レイヤ要素）を調整するために必要
     */
    public float guiCameraOrthographicSize = 150;

    // Use this for initialization
    void Start()
    {
        ResizeUICameraOrthographicSize();
    }

    void FixedUpdate()
    {
    }

    void Update()
    {
    }

    private void ResizeUICameraOrthographicSize()
    {
        // 3:2の解像度になるように調整したスクリーンサイズを取得
        var w = 0;
        var h = 0;

        // Steps by 3x2 until either side passes the screen; stepping back gives the largest fit,
        // e.g. 1920x1080 stops at 1623x1082 and ends at 1620x1080.
        for (; (w <= Screen.width) && (h <= Screen.height); w += 3, h += 2)
        {
        }

        w -= 3;
        h -= 2;

        var res = GUIScreenSizer.GetAdjustedSizeByAspectRatio(new Vector2(Screen.width, Screen.height));

        // guiCameraOrthographicSizeは、定数(数式で計算するとやはり最終的には数体が定まるので)
        // 微調整用に、guiCameraOrthographicSizeを設定する.
        if (guiCameraOrthographicSize <= 0)
        {
            // Only reached for zero or negative values; the default of 150 skips it.
            guiCameraOrthographicSize = res.y / 2;
        }

        // UICameraのOrthgraphicSizeを調整
        guiCamera.orthographicSize = guiCameraOrthographicSize;

        // Reposotion EZGUI containers
        RepositionAllContainers();

        // Resize EZGUI components
        ResizeAllPixelPerfectComponents();

        Debug.Log("W:" + w + "H:" + h);
    }

    private void RepositionAllContainers()
    {
        // The true argument includes inactive children, so hidden containers are placed too.
        var eZScreenPlacements = guiCamera.gameObject.GetComponentsInChildren<EZScreenPlacement>(true);
        foreach (var ezPlacement in eZScreenPlacements)
        {
            ezPlacement.PositionOnScreen();
        }
    }

    private void ResizeAllPixelPerfectComponents()
    {
        var ezPixelPerfects = guiCamera.gameObject.GetComponentsInChildren<AutoSpriteBase>(true);
        foreach (var ezPP in ezPixelPerfects)
        {
            // Only sprites flagged pixelPerfect are rebound to the GUI camera.
            if (ezPP.pixelPerfect)
            {
                ezPP.SetCamera(guiCamera);
            }
        }
    }
}
