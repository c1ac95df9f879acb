using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace melmero {
  /// <summary>
  /// Helper for loading and saving configuration files
  /// </summary>
  public static class ObjectSerializer {
    /// <summary>
    /// Salva oggetto in formato XML
    /// </summary>
    /// <param name="obj">Oggetto</param>
    /// <param name="path">File XML</param>
    /// <returns>false when saving failed</returns>
    public static bool WriteXML(this object obj, string path) {
      TextWriter tw = null;
      try {
        // The serializer is built from the runtime type, so derived settings objects keep their
        // own fields.
        XmlSerializer xml = new XmlSerializer(obj.GetType());
        tw = new StreamWriter(path);
        xml.Serialize(tw, obj);
        tw.Close();
      } catch (Exception e) {
        if (tw != null)
          tw.Close();
        // Failures are reported to the user here and told to the caller by the result.
        MessageBox.Show(null, e.Message, "Attenzione!");
        return false;
      }
      return true;
    }

    /// <summary>
    /// Carica oggetto da file XML
    /// </summary>
    /// <param name="path">File XML</param>
    /// <returns>Oggetto</returns>
    public static object ReadXML(object obj, string path) {
      TextReader tr = null;
      try {
        if (!File.Exists(path))
          return null;

        // Only the type of obj is used; obj itself is never filled in.
        XmlSerializer xml = new XmlSerializer(obj.GetType());
        tr = new StreamReader(path);
        object loaded = xml.Deserialize(tr); // caricamento della classe
        tr.Close(); // chiusura file
        return loaded;
      } catch {
        if (tr != null)
          tr.Close();
        return null;
      }
    }
  }
}
