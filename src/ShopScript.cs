/*
 * Runs the coin shop screen. Start fills the three buttons' price labels from
 * mainScript.shopPurchaseList, or shows the loading panel while that list is null or empty.
 * buyCoins sets the "+N" text the confirmation modal will show and asks the store to buy a product
 * id built from the coin count. OnBuyFinished then refreshes the diamond display and opens the
 * modal, which closeModal dismisses.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopScript : MonoBehaviour
{
    public GameObject coinTextObject;
    public GameObject waitingPanel;
    public GameObject coinsModal;
    public GameObject coinsModalDimBg;
    public Text coinNumber;
    public GameObject contentPanel;
    public GameObject loadingPanel;
    public Button btnCoins100;
    public Button btnCoins500;
    public Button btnCoins2000;
    public Text coins100;
    public Text coins500;
    public Text coins2000;


    // Use this for initialization
    void Start()
    {
        setupShopPrices();
        waitingPanel.SetActive(false);
        coinsModal.SetActive(false);
        coinsModalDimBg.SetActive(false);
    }

    public void buyCoins(int coins)
    {
        GameObject.FindGameObjectWithTag("music").GetComponent<BackgroundMusicService>().playSoundButton();
        // Written before the purchase so the modal opened by OnBuyFinished shows the amount just
        // requested.
        coinNumber.text = "+" + coins.ToString();
        // The product id is a fixed prefix, then the coin count, then ".coins", so each button's
        // integer argument must match a configured id.
        mainScript.O7VesselInterface.Store.PerformBuy("com.dalderix.path.hopper." + coins + ".coins");
    }

    public void OnBuyFinished()
    {
        coinTextObject.GetComponent<DiamondsHandler>().updateDiamonds();
        coinsModal.SetActive(true);
        coinsModalDimBg.SetActive(true);
    }

    public void closeModal()
    {
        coinsModal.SetActive(false);
        coinsModalDimBg.SetActive(false);
    }

    /// <summary>
    /// Matches each list entry to a button by exact purchase id and ignores any other id. A null
    /// localisedPrice shows "N/A" and disables the Button component. Label and button names don't
    /// follow the counts in the ids; only the if-branches pair them. Within this class it runs only
    /// from Start.
    /// </summary>
    public void setupShopPrices()
    {
        if ((mainScript.shopPurchaseList != null) && (mainScript.shopPurchaseList.Length > 0))
        {
            contentPanel.SetActive(true);
            loadingPanel.SetActive(false);
            for (int i = 0; i < mainScript.shopPurchaseList.Length; i++)
            {
                if (mainScript.shopPurchaseList[i].purchaseId == "com.dalderix.path.hopper.1000.coins")
                {
                    if (mainScript.shopPurchaseList[i].localisedPrice != null)
                    {
                        coins100.text = mainScript.shopPurchaseList[i].localisedPrice;
                        btnCoins100.enabled = true;
                    }
                    else
                    {
                        coins100.text = "N/A";
                        btnCoins100.enabled = false;
                    }
                }
                else if (mainScript.shopPurchaseList[i].purchaseId == "com.dalderix.path.hopper.2500.coins")
                {
                    if (mainScript.shopPurchaseList[i].localisedPrice != null)
                    {
                        coins500.text = mainScript.shopPurchaseList[i].localisedPrice;
                        btnCoins500.enabled = true;
                    }
                    else
                    {
                        coins500.text = "N/A";
                        btnCoins500.enabled = false;
                    }

                }
                else if (mainScript.shopPurchaseList[i].purchaseId == "com.dalderix.path.hopper.8000.coins")
                {
                    if (mainScript.shopPurchaseList[i].localisedPrice != null)
                    {
                        coins2000.text = mainScript.shopPurchaseList[i].localisedPrice;
                        btnCoins2000.enabled = true;
                    }
                    else
                    {
                        coins2000.text = "N/A";
                        btnCoins2000.enabled = false;
                    }
                }
            }
        }
        else
        {
            contentPanel.SetActive(false);
            loadingPanel.SetActive(true);
        }
    }
}
