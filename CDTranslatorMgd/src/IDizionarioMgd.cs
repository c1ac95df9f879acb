namespace Quatania.CDTranslatorMgd
{
    /// <summary>
    /// The dictionary of one plug-in. The messages are written in the suite's source language and
    /// no dictionary files exist, so each message is given back as written.
    /// </summary>
    public interface IDizionarioMgd
    {
        string TrMsg(string msg);
    }

    internal class DizionarioMgd : IDizionarioMgd
    {
        public string TrMsg(string msg)
        {
            return msg;
        }
    }
}
