namespace Z
{
    /// <summary>
    /// Base of the ad networks. Configure keeps the Android app id and then runs Init; each network
    /// overrides what it does.
    /// </summary>
    public class AdsBehaviour
    {
        protected string m_androidGameId = string.Empty;

        public virtual void Configure(string _idAndroid, string _IdIOS, bool _testMode)
        {
            m_androidGameId = _idAndroid;
            Init();
        }

        protected virtual void Init()
        {
        }

        public virtual void LoadAd()
        {
        }

        public virtual void ShowAd()
        {
        }

        public virtual void HideAd()
        {
        }

        public virtual bool isAdReady()
        {
            return false;
        }
    }
}
