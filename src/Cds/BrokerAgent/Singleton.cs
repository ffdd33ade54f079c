namespace Obrotro.Cds.BrokerAgent
{
    /// <summary>One instance of T for the process, made on first use.</summary>
    public static class Singleton<T> where T : new()
    {
        private static readonly System.Lazy<T> s_Instance = new System.Lazy<T>(() => new T());

        public static T Instance
        {
            get { return s_Instance.Value; }
        }
    }
}
