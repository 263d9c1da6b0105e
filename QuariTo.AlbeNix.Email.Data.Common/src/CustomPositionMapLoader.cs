using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using System.Web;
using System.Reflection;
using QuariTo.Common;


namespace QuariTo.AlbeNix.Email.Data.Common
{

  /// <summary>
  /// This loader class is to load the custom disclaimer position map.
  /// The map file will not be stored in database but in the file system.
  /// </summary>
  public static class CustomPositionMapLoader
  {
    /// <summary>
    /// Reads the whole stream as UTF-8 text. Disposing the reader also closes the caller's stream.
    /// </summary>
    public static List<ICustomDisclaimerPosition2> LoadMaps(Stream stm)
    {
      using (StreamReader streamReader = new StreamReader(stm, Encoding.UTF8))
      {
        return LoadMapsXml(streamReader.ReadToEnd());
      }
    }

    public static List<ICustomDisclaimerPosition2> LoadMapsXml(string xml)
    {
      List<ICustomDisclaimerPosition2> list = new List<ICustomDisclaimerPosition2>();

      XmlDocument xml_doc = XmlUtils.LoadXmlDocumentXml(xml);
      // Every child of the root is cast to XmlElement, so a comment or whitespace text node
      // directly under the root throws an InvalidCastException.
      foreach (XmlElement position_xml in xml_doc.DocumentElement.ChildNodes)
      {
        // Each flag is true only for the exact lower-case text "true". "True", "1" or a missing
        // attribute all give false.
        list.Add(
          new CustomDisclaimerPosition2(
            position_xml.InnerText,
            position_xml.GetAttribute("html").Equals("true"),
            position_xml.GetAttribute("rtf").Equals("true"),
            position_xml.GetAttribute("plain").Equals("true"),
            position_xml.GetAttribute("regex").Equals("true"),
            position_xml.GetAttribute("replace").Equals("true")
            ));
      }
      return list;
    }

    /// <summary>
    /// Dynamically load all the components given the a configured server path.
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static List<ICustomPositionComponent> LoadComponents(string path)
    {
      List<ICustomPositionComponent> list = new List<ICustomPositionComponent>();
      // Only files whose names match the plug-in pattern are loaded. Each must expose a public
      // parameterless type with this exact full name.
      foreach (string file_path in Directory.GetFiles(path, "AlbeNix.Email.CustomPos.*.dll"))
      {
        Assembly assembly = Assembly.LoadFile(file_path);
        // GetType returns null when the type is absent. CreateInstance then throws, and no
        // component from any later file is loaded.
        Type componentType = assembly.GetType("QuariTo.AlbeNix.Email.CustomPos.Component");
        list.Add((ICustomPositionComponent)Activator.CreateInstance(componentType));
      }

      return list;
    }
  }
}
