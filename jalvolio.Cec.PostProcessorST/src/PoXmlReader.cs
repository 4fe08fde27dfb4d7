using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Security.Cryptography;
using jalvolio.Cec.Helper;

namespace jalvolio.Cec.PostProcessorST
{
  /// <summary>Class to access xml</summary>
  internal class PoXmlReader
  {
    /// <summary>The document.</summary>
    private XDocument xDocument;

    private bool isInit;

    private Stream currentstream;

    /// <summary>Gets a value indicating whether the XmlReader is initialized.</summary>
    /// <value>
    /// 	<see langword="true" /> if XmlReader is initialized; otherwise,
    /// 	<see langword="false" />.
    /// </value>
    public bool IsInit
    {
      get
      {
        return this.isInit;
      }
      private set
      {
        this.isInit = value;
      }
    }

    /// <summary>Loads the x document from the source stream and checks its CRC.</summary>
    private void LoadXDocument()
    {
      // SetSource is the only place that sets both, so a direct call without a stream fails here.
      if (this.currentstream == null || !this.IsInit)
        throw new Exception("Reader must be initialized ...");
      // With no resolver, external references in the document are not fetched.
      using (XmlTextReader reader = new XmlTextReader(this.currentstream) { XmlResolver = null })
      {
        this.xDocument = XDocument.Load(reader);
        // A document whose CRC does not match is rejected before any data is read from it.
        if (!CheckMatrixCrc())
          throw new Exception("Invalid CRC in XML Document");
        reader.Close();
      }
    }

    private bool CheckMatrixCrc()
    {
      try
      {
        // A missing matrix element or crc attribute throws here, and the catch below turns that
        // into false.
        string strExCrc = this.xDocument.Element(Properties.Settings.Default.Matrix).Attribute(Properties.Settings.Default.CRC).Value;
        // The stored CRC was computed with this attribute empty, so it is blanked before hashing.
        // The loaded document keeps the blank value afterwards.
        this.xDocument.Element(Properties.Settings.Default.Matrix).SetAttributeValue(Properties.Settings.Default.CRC, string.Empty);
        // Hashes the element as ToString formats it, so the whitespace and attribute layout of
        // that output decide the result.
        string attrCrc = this.xDocument.Element(Properties.Settings.Default.Matrix).ToString();
        string strCrc = GetCrcFromString(attrCrc);
        // Ordinal, case-sensitive match against the "CB-F4-39-26" form that GetCrcFromString
        // returns.
        if (strExCrc.Equals(strCrc))
          return true;
      }
      catch (Exception)
      {
        return false;
      }
      return false;
    }

    public void SetSource(Stream stream)
    {
      this.currentstream = stream;
      // Must be set before loading, because LoadXDocument refuses to run while IsInit is false.
      this.IsInit = true;
      LoadXDocument();
    }

    /// <summary>Gets all causes.</summary>
    public List<PoCause> GetAllCauses()
    {
      // A missing string attribute yields null. A missing int or bool attribute throws. The result
      // is ordered by Vieworder, and ties keep document order.
      return this.xDocument.Element(Properties.Settings.Default.Matrix).Element(Properties.Settings.Default.Causes).Elements(Properties.Settings.Default.Cause).Select(causeElem => new PoCause((string) causeElem.Attribute(Properties.Settings.Default.CRC), (string) causeElem.Attribute(Properties.Settings.Default.Id), (int) causeElem.Attribute(Properties.Settings.Default.Vieworder), (string) causeElem.Attribute(Properties.Settings.Default.CauseName), (string) causeElem.Attribute(Properties.Settings.Default.Description), (string) causeElem.Attribute(Properties.Settings.Default.Function), (string) causeElem.Attribute(Properties.Settings.Default.Timing), (string) causeElem.Attribute(Properties.Settings.Default.TimeFunction), (string) causeElem.Attribute(Properties.Settings.Default.SynchroFunctionTime), (string) causeElem.Attribute(Properties.Settings.Default.SynchroTimeFunctionTime), (bool) causeElem.Attribute(Properties.Settings.Default.IsChanged), (bool) causeElem.Attribute(Properties.Settings.Default.IsVerified), causeElem.Elements(Properties.Settings.Default.Varlist).Elements(Properties.Settings.Default.Variable).Select(varElem => new PoVariable((bool) varElem.Attribute(Properties.Settings.Default.Enabled), (string) varElem.Attribute(Properties.Settings.Default.Id), (string) varElem.Attribute(Properties.Settings.Default.Name), (string) varElem.Attribute(Properties.Settings.Default.MappingId), (string) varElem.Attribute(Properties.Settings.Default.PId), (string) varElem.Attribute(Properties.Settings.Default.Type), (string) varElem.Attribute(Properties.Settings.Default.ActCondition), (string) varElem.Attribute(Properties.Settings.Default.Limit), (string) varElem.Attribute(Properties.Settings.Default.Hysterese), (string) varElem.Attribute(Properties.Settings.Default.Datatype), (string) varElem.Attribute(Properties.Settings.Default.Value), (bool) varElem.Attribute(Properties.Settings.Default.Forced), (bool) varElem.Attribute(Properties.Settings.Default.Bypassed))).ToList())).OrderBy(cause => cause.Vieworder).ToList();
    }

    /// <summary>Gets all effects.</summary>
    public List<PoEffect> GetAllEffects()
    {
      // Same rules as GetAllCauses: null for a missing string, a throw for a missing int or bool,
      // and a stable sort by Vieworder.
      return this.xDocument.Element(Properties.Settings.Default.Matrix).Element(Properties.Settings.Default.Effects).Elements(Properties.Settings.Default.Effect).Select( effectElem => new PoEffect((string) effectElem.Attribute(Properties.Settings.Default.CRC), (string) effectElem.Attribute(Properties.Settings.Default.Id), (int) effectElem.Attribute(Properties.Settings.Default.Vieworder), (string) effectElem.Attribute(Properties.Settings.Default.EffectName), (string) effectElem.Attribute(Properties.Settings.Default.Description), (string) effectElem.Attribute(Properties.Settings.Default.Timing), (string) effectElem.Attribute(Properties.Settings.Default.TimeFunction), (string) effectElem.Attribute(Properties.Settings.Default.XooM), (bool) effectElem.Attribute(Properties.Settings.Default.IsChanged), (bool) effectElem.Attribute(Properties.Settings.Default.IsVerified), effectElem.Elements(Properties.Settings.Default.Varlist).Elements(Properties.Settings.Default.Variable).Select(varElem => new PoVariable((bool) varElem.Attribute(Properties.Settings.Default.Enabled), (string) varElem.Attribute(Properties.Settings.Default.Id), (string) varElem.Attribute(Properties.Settings.Default.Name), (string) varElem.Attribute(Properties.Settings.Default.MappingId), (string) varElem.Attribute(Properties.Settings.Default.PId), (string) varElem.Attribute(Properties.Settings.Default.Type), (string) varElem.Attribute(Properties.Settings.Default.ActCondition), (string) varElem.Attribute(Properties.Settings.Default.Limit), (string) varElem.Attribute(Properties.Settings.Default.Hysterese), (string) varElem.Attribute(Properties.Settings.Default.Datatype), (string) varElem.Attribute(Properties.Settings.Default.Value), (bool) varElem.Attribute(Properties.Settings.Default.Forced), (bool) varElem.Attribute(Properties.Settings.Default.Bypassed))).ToList())).OrderBy(effect => effect.Vieworder).ToList();
    }

    /// <summary>Gets all intersections.</summary>
    public List<PoRowIntersection> GetAllIntersections()
    {
      // Single intersections are the direct children named by IsList. Rows are sorted here by
      // Vieworder.
      var fm = xDocument.Element(Properties.Settings.Default.Matrix).Element(Properties.Settings.Default.Intersections).Elements(Properties.Settings.Default.Intersection).Select(isElem => new PoRowIntersection((string) isElem.Attribute(Properties.Settings.Default.CRC), (string) isElem.Attribute(Properties.Settings.Default.Id), (string) isElem.Attribute(Properties.Settings.Default.IdCause), (string) isElem.Attribute(Properties.Settings.Default.CauseNameRef), (int) isElem.Attribute(Properties.Settings.Default.Vieworder), isElem.Elements(Properties.Settings.Default.IsList).Select(listElem => new PoSingleIntersection((string) listElem.Attribute(Properties.Settings.Default.CRC), (string) listElem.Attribute(Properties.Settings.Default.Id), (string) listElem.Attribute(Properties.Settings.Default.IdEffect), (string) listElem.Attribute(Properties.Settings.Default.EffectNameRef), (string) listElem.Attribute(Properties.Settings.Default.IdCause), (string) listElem.Attribute(Properties.Settings.Default.CauseNameRef), (string) listElem.Attribute(Properties.Settings.Default.Value), (string) listElem.Attribute(Properties.Settings.Default.Description), (int) listElem.Attribute(Properties.Settings.Default.Vieworder), (bool) listElem.Attribute(Properties.Settings.Default.IsChanged), (bool) listElem.Attribute(Properties.Settings.Default.IsVerified))).ToList())).OrderBy(myinter => myinter.Vieworder).ToList();
      foreach (var myrow in fm)
      {
        // The cells inside each row are sorted separately, by their own ViewOrder.
        var rs = myrow.CurrentIntersectionList.OrderBy(mysingle => mysingle.ViewOrder);
        myrow.CurrentIntersectionList = rs.ToList();
      }

      return fm.ToList();
    }

    public static string GetCrcFromString(string mystr)
    {
      // Characters outside ASCII are encoded as '?', so they all give the same CRC at a given
      // position.
      Encoding enc = Encoding.ASCII;
      byte[] stbuffer = enc.GetBytes(mystr);
      CheckCRC32 hasher = new CheckCRC32();
      // Gives uppercase hex bytes joined by dashes, as in "CB-F4-39-26".
      string buffeR = BitConverter.ToString(hasher.ComputeHash(stbuffer));
      return buffeR;
    }
  }
}
