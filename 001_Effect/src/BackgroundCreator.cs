/*
 * Loads the prefab for a map ID through GData.dataLoadManager, clones and activates it as
 * Fieldroom, then fills it from marker objects. LoadObjectLocator finds the clone's ObjectLocater
 * child by absolute scene path. For each marker below that child, SetObject clones a template
 * found directly under the field root, places the copy at the marker and parents it to the
 * locater. All lookups go by name through GameObject.Find, so the rename must come before
 * LoadObjectLocator.
 */
using System;
using UnityEngine;

/// <summary>
/// バックグラウンド生成装置
/// </summary>
public class BackgroundCreator : MonoBehaviour
{
    //マップID
    public GameObject CreateBackgroundObject(uint mapID)
    {
        GameObject baseprefab = GData.dataLoadManager.LoadFieldMap(mapID);

        GameObject newfield = Instantiate(baseprefab) as GameObject;
        newfield.SetActive(true);

        if (newfield == null)
        {
            string pMsg = "CreateBackgroundObject: state object is null";
            throw new System.ArgumentException(pMsg);
        }
        else
        {
            newfield.name = "Fieldroom";
        }

        //オブジェクト配置データ読み込み
        LoadObjectLocator(newfield);

        return newfield;
    }

    // 感覚配置の時に使うパーツ
    private void LoadObjectLocator(GameObject baseprefab)
    {
        GameObject ObjectLocater = GameObject.Find("/" + baseprefab.name + "/ObjectLocater");
        if (ObjectLocater == null)
        {
            // A map without an ObjectLocater child gets no placed objects and is returned as
            // loaded.
            return;
        }

        this.SetLocaterObject(baseprefab.name, ObjectLocater);
    }

    /// <param name="fieldname">Fieldname.</param>
    /// <param name="locater">Locater.</param>
    private void SetLocaterObject(string fieldname, GameObject locater)
    {
        // ObjectLocater以下、子オブジェクトをゲットして、一つずつ配置する
        Transform[] childTransform = locater.GetComponentsInChildren<Transform>(true);

        // GameObjectの子以下のObjectは本場ではない、ここから本場を始める
        for (int i = 1; i < childTransform.Length; i++)
        {
            // Index 0 is skipped because GetComponentsInChildren returns the locater's own
            // Transform first; inactive markers are included because true is passed.
            this.SetObject(fieldname, locater, childTransform[i]);
        }
    }

    /// <summary>
    /// オブジェクトを配置する
    /// </summary>
    /// <param name="fieldname"></param>
    /// <param name="parentfieldObject"></param>
    /// <param name="transform"></param>
    private void SetObject(string fieldname, GameObject parentfieldObject,  Transform transform)
    {
        // Only the text before the first underscore picks the template, so markers Tree_1 and
        // Tree_2 both clone the object at /Fieldroom/Tree.
        string[] pParserCode = transform.name.Split('_');
        GameObject baseprefab = GameObject.Find("/" + fieldname + "/" + pParserCode[0]); 
        GameObject instantibasePrefab = Instantiate(baseprefab) as GameObject;
        instantibasePrefab.SetActive(true);

        // ObjectのTransform情報を配置する場所にセットする
        instantibasePrefab.transform.position = transform.position;
        // Only position and local scale come from the marker; the clone keeps the template's
        // rotation.
        instantibasePrefab.transform.localScale = transform.localScale;

        // ObjectLocaterをParent属性に設定する
        instantibasePrefab.transform.parent = parentfieldObject.transform;
    }

    /// <summary>
    /// MapObjectを取得
    /// </summary>
    /// <param name="mapObjectParams">Map object parameters.</param>
    private GameObject GetPrefab(string mapObjectParams)
    {
        string baseObjectName = mapObjectParams;
        string path = "Data/model/map/normal/" + baseObjectName + "/" + baseObjectName;
        Debug.Log(path);
        return (GameObject)Resources.Load(path);
    }
}
