/*
 * Runs a rewarded-video button that pays coins and then locks itself for five minutes. OnEnable
 * restores the lock from the click time saved in the game data and installs this instance's close
 * and loaded handlers on the ad SDK. Click shows an ad; OnAdClose saves the new click time, starts
 * the countdown and pays a random amount. Update then rewrites the label from the wall clock until
 * five minutes have passed, when ChangeState2Ready unlocks the button.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Albevo;

namespace Ads
{
    public class AdsAddCoins : MonoBehaviour
    {
        [SerializeField]
        private GameObject CoinsAnim;
        private Button AdsButton;
        private Text AdsTime;
        /// <summary>
        /// Persisted click time. It is written with ToString and read back with DateTime.Parse,
        /// both in the current culture, so the stored text must stay parseable in that culture.
        /// </summary>
        private DateTime clickTime
        {
            get
            {
                return DateTime.Parse(GameDataManager.instance.gameData.ClickTime);
            }
            set
            {
                GameDataManager.instance.gameData.ClickTime = value.ToString();
            }
        }
        [SerializeField]
        private int AddCoins = 750;
        /// <summary>
        /// Cached copy of clickTime, so Update compares against it without parsing the saved string
        /// on each tick.
        /// </summary>
        DateTime _clickTime;
        /// <summary>
        /// 倒计时
        /// </summary>
        TimeSpan time;
        private void OnEnable()
        {
            time = new TimeSpan(0, 5, 0);
            _clickTime = clickTime;
            SetButton(GetComponent<Button>());
            // Within five minutes of the saved click, the button starts locked. For example, a
            // click 2 minutes ago leaves 3 minutes of countdown.
            if (DateTime.Now - _clickTime <= time)
            {
                ChangeState2Caculate();
            }
            else
            {
                ChangeState2Ready();
            }
            // Plain assignment replaces any earlier handlers, so the SDK calls back the most
            // recently enabled instance.
            Together.TGSDK.AdCloseCallback = OnAdClose;
            Together.TGSDK.VideoAdLoadedCallback = OnVideoAdLoaded;
            // The loaded flag is static and shared by all instances, so a video that loaded before
            // this enable still starts the animation here.
            if (loaded)
            {
                GetComponent<Animator>().enabled = true;
            }


        }
        public static bool loaded = false;
        public void OnVideoAdLoaded(string ret)
        {
            GetComponent<Animator>().enabled = true;
            loaded = true;
        }
        public void OnAdClose(string ret)
        {
            // Clearing looking lets a later Click show another ad once the cooldown has unlocked
            // the button.
            looking = false;
            // Both the cached and the saved click time become now, so a re-enable within five
            // minutes restores the locked state.
            _clickTime = clickTime = DateTime.Now;
            timing = true;
             AdsButton.interactable = false;
            PlayAnim();
        }

        void PlayAnim()
        {
            // The serialized 750 is replaced here by the roll before it is shown and added.
            AddCoins = RandomCoin();
            AdsGetCoins.Instance(CoinsAnim, AddCoins);
            ScoreManager.AddCoins(AddCoins);
        }
        /// <summary>
        /// 计时时长
        /// </summary>
        float timer = 0;
        /// <summary>
        /// 开始计时标志
        /// </summary>
        bool timing;
        bool looking = false;
        private void Update()
        {
            if (timing)
            {
                timer += Time.unscaledDeltaTime;
                // The label refreshes about twice a second of real time, also while the game is
                // paused. The remaining time always comes from the wall clock, so the accumulated
                // timer only paces updates.
                if(timer > 0.5f)
                {
                    timer = 0;
                    // Example: a click 1 min 55 s ago gives 5:00 - 1:55 = 3:05, shown as 3'5"
                    // because seconds are not zero-padded.
                    TimeSpan _time = time - (DateTime.Now - _clickTime);
                    AdsTime.text = _time.Minutes.ToString() + "'" + _time.Seconds.ToString() + "\"";
                    // Only this check ends the countdown, and timing stops right after the button
                    // is unlocked.
                    if (DateTime.Now - _clickTime > time)
                    {
                        ChangeState2Ready();
                        timing = false;
                    }
                }
            }
        }
        private void ChangeState2Ready()
        {
            AdsButton.interactable = true;
            AdsTime.GetComponent<Language>().Trige();
            print("ready");
            print(AdsTime.GetComponent<Language>().enabled);
        }
        /// <summary>
        /// Turns off the label's Language component and sets font size 43 before Update starts
        /// writing countdown text. ChangeState2Ready triggers that component again.
        /// </summary>
        private void ChangeState2Caculate()
        {
            AdsButton.interactable = false;
            AdsTime.GetComponent<Language>().enabled = false;
            AdsTime.fontSize = 43;
            timing = true;
            print("notready");
        }

        public void Click()
        {
            PlayAds();
        }

        /// <summary>
        /// 设置广告按钮
        /// </summary>
        public void SetButton(Button btn)
        {
            AdsButton = btn;
            // GetComponentInChildren also checks the button's own object, so the label is the
            // first Text found there or below.
            AdsTime = btn.transform.GetComponentInChildren<Text>();
        }
        /// <summary>
        /// 随机获得金币
        /// </summary>
        public int RandomCoin()
        {
            System.Random r = new System.Random();
            // Next(1, 100) yields 1 to 99, so the odds are 35/99 for 600, 30/99 for 720, 20/99 for
            // 888 and 14/99 for 1000.
            int roll = r.Next(1, 100);
            if (roll <= 35)
            {
                return 600;
            }
            else if (roll <= 65)
            {
                return 720;
            }
            else if (roll <= 85)
            {
                return 888;
            }
            return 1000;
        }
        private void PlayAds()
        {
            if (Together.TGSDK.CouldShowAd("YOUR_TGSDK_SCENE_ID"))
            {
                // looking stays true until OnAdClose, so repeated clicks while an ad is up do not
                // show a second one.
                if (looking) { return; }
                looking = true;
                Together.TGSDK.ShowAd("YOUR_TGSDK_SCENE_ID");
                com.adjust.sdk.AdjustEvent adjustEvent = new com.adjust.sdk.AdjustEvent("YOUR_ADJUST_REWARD_EVENT_TOKEN");
                com.adjust.sdk.Adjust.trackEvent(adjustEvent);
            }
            else
            {
                // When no ad can be shown, only this event is tracked and the button state is left
                // unchanged.
                com.adjust.sdk.AdjustEvent adjustEvent = new com.adjust.sdk.AdjustEvent("YOUR_ADJUST_REWARD_UNAVAILABLE_EVENT_TOKEN");
                com.adjust.sdk.Adjust.trackEvent(adjustEvent);
            }
        }
    }

}
