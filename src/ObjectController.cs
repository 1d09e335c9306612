using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 画面のオブジェクトを名前で引けるようにする。
/// </summary>
public class ObjectController
{
    public static Dictionary<string, GameObject> ObjectGO = new Dictionary<string, GameObject>();

    /// <summary>
    /// Puts a new dictionary into ObjectGO with every object below root, inactive ones too. The
    /// dictionary a controller took earlier is left as it was.
    /// </summary>
    public static void GetAllGameObject(GameObject root)
    {
        ObjectGO = new Dictionary<string, GameObject>();
        AddChildren(root.transform);
    }

    private static void AddChildren(Transform parent)
    {
        foreach (Transform child in parent)
        {
            ObjectGO[child.name] = child.gameObject;
            AddChildren(child);
        }
    }

    //Hideタグのオブジェクトを隠す
    public static void HideDictionary()
    {
        foreach (GameObject go in ObjectGO.Values)
        {
            if (go.tag == "Hide")
            {
                go.SetActive(false);
            }
        }
    }
}
