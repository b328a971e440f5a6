/*
 * Shows a shop and tackle switcher whose two buttons open either the listing dialog or, when a
 * title is set, that title's detail dialog. Insert pops one switcher from the pool into a host in
 * the fishing scene, stacks it above the host's panel and highlights the tab that matches the
 * dialog currently shown. Release returns the most recently inserted switcher.
 */
using UnityEngine;
using DalteRex;

public class ShopAndTackleButtonManager : MonoBehaviour
{
    public GameObject Shop { get; set; }
    public GameObject TackleBox { get; set; }
    public GameObject Shop_Selected { get; set; }
    public GameObject Tackle_Selected { get; set; }

    public string title { get; set; }

    void Awake()
    {
        Shop = gameObject.FindChild("Btn_Shop");
        TackleBox = gameObject.FindChild("Btn_Tackle");
        Shop_Selected = gameObject.FindChild("Shop_Selected");
        Tackle_Selected = gameObject.FindChild("Tackle_Selected");
        TackleBox.GetComponent<UIEventListener>().onClick = delegate(GameObject go) {

            // A null title or "special" opens the tackle list with type shopSwitch; any other
            // title opens tackle detail for that title.
            if (title == null || title == "special")
            {
                Intent.Create(App.TACKLE_URI)
                    .CloseAll()
                        .DialogTween()
                            .PutData("type", "shopSwitch")
                                .Go();
            }
            else
            {
                Intent.Create(App.TACKLE_DETAIL_URI)
                    .CloseAll()
                        .DialogTween()
                            .PutData("title", title)
                                .Go();
            }

            SoundManager.Instance.PlayButton();
        };

        Shop.GetComponent<UIEventListener>().onClick = delegate(GameObject go) {
            if (title == null || title == "special")
            {
                Intent.Create(App.SHOP_URI)
                    .CloseAll()
                        .DialogTween()
                            .PutData("type", "tackleSwitch")
                                .Go();
            }
            else
            {
                Intent.Create(App.SHOP_DETAIL_URI)
                    .CloseAll()
                        .DialogTween()
                            .PutData("title", title)
                                .Go();
            }
            SoundManager.Instance.PlayButton();
        };
    }

    /// <summary>
    /// Holds only the last switcher popped by Insert.
    /// </summary>
    static GameObject st;
    public static void Insert(GameObject go, string title)
    {
        // Outside the fishing scene nothing is popped and st keeps its previous value.
        if (App.IsFishingScene())
        {
            st = GameObjectPool.Instance.Pop(App.ShopAndTackle_Path);
		    ShopAndTackleButtonManager stManager = st.GetComponent<ShopAndTackleButtonManager>();
		    stManager.title = title;
            st.transform.parent = go.transform;
            NGUITools.SetLayer(st, go.layer);
            // Ten above the host's depth keeps the switcher drawn over the host panel.
            st.UIPanel().depth = go.UIPanel().depth + 10;
            st.transform.localScale = Vector3.one;
            // Tackle and tackle detail select the tackle tab; every other dialog selects the shop
            // tab.
            if (DalteRex.DMApp.GetCurrentUIHolder().Uri == App.TACKLE_URI || DalteRex.DMApp.GetCurrentUIHolder().Uri == App.TACKLE_DETAIL_URI)
            {
                stManager.HideAllSelectedsAndShowCurrent(stManager.Tackle_Selected);
            }
            else
            {
                stManager.HideAllSelectedsAndShowCurrent(stManager.Shop_Selected);
            }
        }
    }

    /// <summary>
    /// Both highlights are hidden first, so only the given one stays visible.
    /// </summary>
    void HideAllSelectedsAndShowCurrent(GameObject go)
    {
        Tackle_Selected.Hide();
        Shop_Selected.Hide();
        go.Show();
    }

    public static void Release()
    {
        GameObjectPool.Instance.Push(App.ShopAndTackle_Path, st);
    }
}
