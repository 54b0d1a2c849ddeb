using UnityEngine;

public class WinScreen : MonoBehaviour {
      public UILabel congatTextGold;
      public UILabel congratText;
      public UILabel rateAppText;
	public UI2DSprite goldRing;
      public UILabel scoresLabel;
      public Transform rateapp;
      int newScore;
      int curScore;

      public Transform iosShare;
      public Transform androidShare;

	// Use this for initialization
	void Start () {
            iosShare.gameObject.SetActive(false);
            androidShare.gameObject.SetActive(false);
            rateapp.gameObject.SetActive(false);
#if UNITY_ANDROID
      androidShare.gameObject.SetActive(true);
#endif
      if (!Globals.instance.noADS && Globals.instance.adsPassed >= 2 && ((Globals.instance.currentPack != 1) || (Globals.instance.currentPack == 1 && Globals.instance.currentLevel >= 6)))
      {
            if (Globals.instance.interstitial.IsLoaded())
            {
                Globals.instance.interstitial.Show();

            }
            else 
            {
                 ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
            }   
            GoogleMobileAds.Api.AdRequest requestB = new GoogleMobileAds.Api.AdRequest.Builder().Build();
            Globals.instance.interstitial.LoadAd(requestB);
            Globals.instance.adsPassed = 1;
      }
      else
      {
            if (Globals.instance.adsPassed == 1)
            {
                if ((Globals.instance.currentPack != 1) || (Globals.instance.currentPack == 1 && Globals.instance.currentLevel >= 15))
                {
                    if (!Globals.instance.appRated)
                    {
                        rateapp.gameObject.SetActive(true);
                    }
                }

            }

            Globals.instance.adsPassed++;
      
            if(Globals.instance.adsPassed > 2){
               Globals.instance.adsPassed = 1;
            }
      }

	congatTextGold.text = Strings.winCongrats;
      congratText.text = Strings.winCongrats;
      rateAppText.text = Strings.rateMyAppText;
      scoresLabel.text = Strings.scoresText + ":" + Globals.instance.currentScores.ToString();
      newScore = Globals.instance.currentScores;
      curScore = newScore;
      if (FieldManager.instance.numOfMoves > FieldManager.instance.bestMoves)
      {
		if(Globals.instance.levelsArray[Globals.instance.currentPack, Globals.instance.currentLevel] == 0){
			newScore+=1;
			Globals.instance.levelsArray[Globals.instance.currentPack, Globals.instance.currentLevel]=1;
		}
		congatTextGold.gameObject.SetActive(false);
		goldRing.gameObject.SetActive(false);
      }
      else
      {
		if(Globals.instance.levelsArray[Globals.instance.currentPack, Globals.instance.currentLevel] == 0){
			newScore+=2;
		}else if(Globals.instance.levelsArray[Globals.instance.currentPack, Globals.instance.currentLevel] == 1){
			newScore+=1;
		}
            Globals.instance.levelsArray[Globals.instance.currentPack, Globals.instance.currentLevel] = 2;
      }
      Globals.instance.currentScores = newScore;
      Globals.instance.ReportScore(Globals.instance.currentScores);
      SoundController.SoundPlay("win", false);
      Invoke("AddScore", 1.2f);
      Globals.instance.SaveGame();
	}

      private void AddScore()
      {
            if (curScore != newScore)
            {
                  curScore += 1;
                  scoresLabel.text = Strings.scoresText + ":" + curScore;
                  Invoke("AddScore", 0.65f);
            }
      }
      public void NextLevelButton()
      {
            Globals.instance.currentLevel++;
            if (Globals.instance.currentLevel > Globals.instance.levelsArray[Globals.instance.currentPack, 0])
            {
                  UIManager.instance.OpenWindow(UIManager.Window.PackSelect);
            }
            else
            {
                  GameScreen.instance.ReloadScreen();
            }
      }
      public void ReplayLevelButton()
      {
            GameScreen.instance.ReloadScreen();
      }
      public void RateButtonClicked()
      {
            Globals.instance.appRated = true;
            Globals.instance.SaveGame();
            Application.OpenURL(Strings.rateURL);
            rateapp.gameObject.SetActive(false);
      }
      public void DontRateClicked()
      {
            Globals.instance.appRated = true;
		rateapp.gameObject.SetActive(false);
	}

      public void ShareButtonClicked()
      {
            ShareIOS.instance.ShareMessage();
      }
      public void FBButtonClicked()
      {
            Globals.instance.ShareFacebook();
      }
      public void VKButtonClicked()
      {
            Globals.instance.VKShare();
      }
      public void TWButtonClicked()
      {
            Globals.instance.ShareTW();
      }
}
