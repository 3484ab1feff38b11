using System.Collections;
using System.Net;
using UnityEngine;

public class SurvivalSelectionDialog : BaseView<bool, bool>
{
    public UIButton StudioButton;
    public UIButton BungalowButton;
    public UIButton StudioLeaderboard;
    public UIButton BungalowLeaderboard;
    public GameObject BungalowPurchaseContainer;
    public UIButton BungalowBuyButton;
    public SpriteText BungalowPrice;

    private Scenes _scene;
	private PurchaseFailureDetails _failureDetails;

    public override void Configure(bool data)
    {
        base.Configure(data);
        StudioButton.SetInputDelegate(PlayStudio);
        StudioLeaderboard.SetInputDelegate(ShowStudioLeaderboards);
    }

    public override void OnDisplay()
    {
        if (Account.Instance.PrivateData.PurchaseLog.HasPurchasedProduct(ProductId.PARKING_LOT) || AdminFlags.IsSet("freeIAP"))
        {
            BungalowButton.SetInputDelegate(PlayBungalow);
            BungalowButton.gameObject.SetActive(true);

            BungalowLeaderboard.gameObject.SetActive(true);
            BungalowLeaderboard.SetInputDelegate(ShowBungalowLeaderboards);

            BungalowPurchaseContainer.SetActive(false);
        }
        else
        {
            BungalowPurchaseContainer.SetActive(true);
            BungalowBuyButton.SetInputDelegate(PurchaseBungalow);

            BungalowButton.gameObject.SetActive(false);
            BungalowLeaderboard.gameObject.SetActive(false);


            var product = ProductPurchaser.GetProductInfo("1000");

            if (product != null)
            {
                BungalowPrice.Text = product.CurrencySymbol + product.Price;
            }
            else
            {
                BungalowPrice.gameObject.SetActive(false);
            }
        }
    }

    private void ShowStudioLeaderboards(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }
        _stack.Push<string, bool>(DialogManagerViews.LEADERBOARDS_DIALOG, "survival");
    }

    private void PlayStudio(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }
        GameController.SetGameMode(GameController.GameMode.SURVIVAL);
        SoundManager.PlaySFX("General_Menu_Button_Positive");
        StartGame(Scenes.studio);
    }

    private void ShowBungalowLeaderboards(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }
        _stack.Push<string, bool>(DialogManagerViews.LEADERBOARDS_DIALOG, "survival_bungalow");
    }

    private void PlayBungalow(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }
        GameController.SetGameMode(GameController.GameMode.SURVIVAL);
        SoundManager.PlaySFX("General_Menu_Button_Positive");
        StartGame(Scenes.bungalow);
    }

    private void PurchaseBungalow(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }
        StartCoroutine(PurchaseProduct(ProductId.PARKING_LOT));
    }

    private void StartGame(Scenes scene)
    {
        if (string.IsNullOrEmpty(Account.Instance.PublicData.HeroId))
        {
           
            _scene = scene;
            PushView<string, string>(DialogManagerViews.CHARACTER_SELECTION_DIALOG, null, OnCharacterChosen);
        }
        else
        {
            if (!MonoSingleton<Tutorial>.Instance.HasSeenTutorial && scene == Scenes.studio)
            {
                GameController.SetGameMode(GameController.GameMode.TUTORIAL);
            }
            SceneTransition.LoadScene(scene, false, false);
            Close();
        }
    }

    void OnCharacterChosen(string id)
    {
        Account.Instance.PublicData.HeroId = id;
        Account.SaveLocal();

        if (!MonoSingleton<Tutorial>.Instance.HasSeenTutorial && _scene == Scenes.studio)
        {
            GameController.SetGameMode(GameController.GameMode.TUTORIAL);
        }
        SceneTransition.LoadScene(_scene, false, false);
        Close();
    }

    private IEnumerator PurchaseProduct(ProductId id)
	{
		var purchase = ProductPurchaser.Purchase(id, false);
		yield return StartCoroutine(purchase);
		if (purchase.Value.Result == PurchaseResult.SUCCESSFUL)
		{
            ProductPurchaser.RewardProductOnClient(Product.GetProduct(id));
		}
		else if (purchase.Value.Result == PurchaseResult.FAILED)
		{
			MessageDialog.MessageData data = new MessageDialog.MessageData();
			data.ButtonText = "Okay";
			data.Message = "Unable to purchase from the store. Please try again later. If you already purchased this episode, you can restore it from the Settings menu.";
			data.Pause = false;
			data.Title = "Purchase Failure";
			PushView<MessageDialog.MessageData, bool>(DialogManagerViews.MESSAGE_DIALOG, data);
			yield break;
		}
		else if (purchase.Value.Result == PurchaseResult.INVALID)
		{
			InvalidPurchase(purchase.Value.ProductId, purchase.Value.Receipt, purchase.Value.StatusCode);
			yield break;
		}
		//Hack for now since there's only one product
		OnDisplay();
	}

	public void InvalidPurchase(string productId, string receipt, HttpStatusCode statusCode)
	{
		_failureDetails = new PurchaseFailureDetails { StatusCode = statusCode, Receipt = receipt, ProductId = productId };
		string message = "We were unable to validate your purchase. Would you like to report the issue to us?";
		PushView<string, bool>(DialogManagerViews.PROMPT_DIALOG, message, OnFailureResponse);
	}

	private void OnFailureResponse(bool choice)
	{
		if (choice){
			string authKey = Account.Instance.Id;
			string deviceModel = SystemInfo.deviceModel;
			
			string platformName = "android";
					
			string version = AppController.BuildSettings.BuildVersion ?? string.Empty;

			if (!string.IsNullOrEmpty(version))
			{
				version = "Version: "+version;
			}

			string msg = string.Format
			(
			 	"\r\r\rDO NOT EDIT BELOW THIS LINE --------------------\r\r{0}\r{1}\r{2}\r{3}\r{4}\r{5}\r{6}",
			 	authKey,
			 	_failureDetails.Receipt,
			 	_failureDetails.StatusCode.ToString(),
			 	_failureDetails.ProductId,
			 	deviceModel,
			 	platformName,
			 	version
			);
			
			EtceteraAccess.ShowMailComposer("support@studio.example", "MelleRo vs. Zombiens Support - Purchase Verification Failed", msg, false);	
		}
	}

    public override void WillDestroy()
    {
    }

	private class PurchaseFailureDetails
	{
		public HttpStatusCode StatusCode;
		public string Receipt;
		public string ProductId;
	}
}
