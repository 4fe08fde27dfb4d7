/*
 * Builds a fixed GUI text dictionary as an XML document and returns it as a readable byte stream.
 * GetData appends the document line by line to one string: the XML declaration, an app root, a
 * single guidictionary element and a flat list of entry elements. Each entry carries key, width
 * and desc attributes and two value children, lang en then lang de. The finished string is encoded
 * as UTF-8 and wrapped in a new MemoryStream, so each call yields an independent stream, starting
 * at position 0, that the caller owns. Nothing is cached or shared between calls.
 */
using System;
namespace jalvolio.Cec.Configuration {
  /// <summary>
  /// The class has no fields and its only member is static, so no instance is ever needed; callers
  /// go through GetData directly.
  /// </summary>
  public class InternalDictionaryEntries {
    /// <summary>
    /// Returns the whole document in one stream. The text is rebuilt from the literals below on
    /// every call, so changing an entry here changes what every later call returns. Reading one
    /// returned stream to its end leaves the stream from the next call untouched.
    /// </summary>
    public static System.IO.Stream GetData() {
      // Starts from an empty string so that the declaration appended next is the very first text.
      // XML allows nothing, not even a blank line, before a declaration, so no append may be moved
      // above it.
      var data = string.Empty;
      // Single quotes delimit every attribute value, so the C# literals need no escaped double
      // quotes. The declared encoding, utf-8, matches the Encoding.UTF8 used at the end. Changing
      // one without the other makes a reader decode any non-ASCII text with the wrong encoding.
      data += "<?xml version='1.0' encoding='utf-8'?>\r\n";
      // app is the document's only root element and is closed by the last tag appended; any
      // element added after that closing tag makes the text invalid XML.
      data += "<app>\r\n";
      // Every entry sits directly inside this one guidictionary element, which is closed just
      // before </app>. A new entry must be appended between here and that closing tag to be part
      // of the dictionary.
      data += "  <guidictionary>\r\n";
      // Every entry has the same shape: key, width and desc attributes, then an en value and a de
      // value. Because attribute values are delimited by single quotes, an apostrophe inside key,
      // width or desc ends the value early and breaks parsing unless written as &apos;. Inside
      // value text an apostrophe needs no escaping.
      data += "    <entry key='btngui00001' width='120' desc='button text accept'>\r\n";
      data += "      <value lang='en'>Accept</value>\r\n";
      // An empty element gives empty text for lang de, and most entries in the list have one.
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='btngui00002' width='120' desc='button text Cancel'>\r\n";
      data += "      <value lang='en'>Cancel</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='btngui00003' width='120' desc='button text Verify'>\r\n";
      data += "      <value lang='en'>Verify</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='dgrcol00001' width='120' desc='color red for datagrid'>\r\n";
      data += "      <value lang='en'>Red</value>\r\n";
      // Here the de text is filled and equals the en text. The same holds for the next two entries
      // and for no other entry in the list.
      data += "      <value lang='de'>Red</value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='dgrcol00002' width='120' desc='color green for datagrid'>\r\n";
      data += "      <value lang='en'>Green</value>\r\n";
      data += "      <value lang='de'>Green</value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='dgrcol00003' width='120' desc='color yellow for datagrid'>\r\n";
      data += "      <value lang='en'>Yellow</value>\r\n";
      data += "      <value lang='de'>Yellow</value>\r\n";
      data += "    </entry>\r\n";
      // width is free text, not always a number. This entry leaves it empty, others hold '*' or
      // digits such as 120, 45 or 300, so anything converting it to a number has to cope with the
      // first two forms.
      data += "    <entry key='tbxval00001' width='' desc='invalid value text'>\r\n";
      data += "      <value lang='en'>Error: The value is invalid!</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      // All five tbxval entries have an empty width and an en text that begins with Error:
      // followed by the specific message.
      data += "    <entry key='tbxval00002' width='' desc='object must have a value'>\r\n";
      data += "      <value lang='en'>Error: Value is missing!</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='tbxval00003' width='' desc='object is duplicated'>\r\n";
      data += "      <value lang='en'>Error: The current name already exist!</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      // desc and the en text are separate strings, and here they differ; editing desc changes
      // neither value.
      data += "    <entry key='tbxval00004' width='' desc='validcename object is to short'>\r\n";
      data += "      <value lang='en'>Error: The current name is invalid or to short!</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='tbxval00005' width='' desc='validierung invalid characters'>\r\n";
      data += "      <value lang='en'>Error: The value has invalid characters!</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      // '*' is another non-numeric width. This entry and the lblgui010001 entry after it are the
      // only two in the list that use it.
      data += "    <entry key='tbxtlt010001' width='*' desc='Name of the Project'>\r\n";
      data += "      <value lang='en'>The name of current project.</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      // Keys differ in length. Six-digit keys such as this one have twelve characters, while the
      // first entries, such as btngui00001, have eleven. A key therefore has to be matched by its
      // exact text rather than by a number taken from it.
      data += "    <entry key='lblgui010001' width='*' desc='Header for Info'>\r\n";
      // The ampersand must stay escaped as &amp; inside XML text. A bare & makes the whole
      // document fail to parse and leaves every key without a text, not just this one.
      data += "      <value lang='en'>C &amp; E Chart</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui010002' width='80' desc='Project (Label)'>\r\n";
      // The underscore is stored as part of the text and stands before P. With WPF's access-key
      // handling, P becomes this label's access key and the underscore itself is not shown.
      data += "      <value lang='en'>_Project:</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui010003' width='80' desc='Project id (Label)'>\r\n";
      data += "      <value lang='en'>Project _Id:</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='tbxgui000001' width='80' desc='Previous Text'>\r\n";
      // The trailing space after the colon is part of the element text. An XML reader returns
      // 'Previous: ' with ten characters unless the consumer trims it.
      data += "      <value lang='en'>Previous: </value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui020001' width='80' desc='Cause Name (Label)'>\r\n";
      data += "      <value lang='en'>_Cause Name:</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      // Most tooltip entries use width 200 and most label entries 80. There are exceptions, such
      // as tbxtlt060006 at 80 and the 300-wide tooltips further down.
      data += "    <entry key='tbxtlt020001' width='200' desc='Tooltip: Non-Ambiguous cause name'>\r\n";
      data += "      <value lang='en'>Non-Ambiguous cause name</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui020002' width='80' desc='Description (Label)'>\r\n";
      data += "      <value lang='en'>_Description:</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='tbxtlt020002' width='200' desc='Tooltip: Description of current cause'>\r\n";
      data += "      <value lang='en'>Description of current cause</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui020003' width='80' desc='Function (Label)'>\r\n";
      data += "      <value lang='en'>_Function:</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='tbxtlt020003' width='200' desc='Tooltip: Combination Function for input tags'>\r\n";
      data += "      <value lang='en'>Combination Function for input tags</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui020004' width='80' desc='Time Function (Label)'>\r\n";
      data += "      <value lang='en'>_Time Function:</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='tbxtlt020004' width='200' desc='Tooltip: Time Function'>\r\n";
      data += "      <value lang='en'>Time Function</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui020005' width='80' desc='Time (Label)'>\r\n";
      data += "      <value lang='en'>_Time:</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      // desc ends with a space inside the quotes, and that space is kept as part of the attribute
      // value.
      data += "    <entry key='tbxtlt020005' width='200' desc='Tooltip: Delay time in ms or s '>\r\n";
      // The # in T#20ms needs no escaping. In element text, & and < are the characters that must
      // be written as &amp; and &lt;.
      data += "      <value lang='en'>Time parameter (e.g. T#20ms)</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui020006' width='80' desc='Tag 1 (Label)'>\r\n";
      // This text carries a trailing space that the Tag 2 to Tag 4 texts lack. 'Tag 1 ' has six
      // characters and 'Tag 2' has five, and any comparison or width measure on the raw text sees
      // that difference.
      data += "      <value lang='en'>Tag 1 </value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui020007' width='80' desc='Tag 2 (Label)'>\r\n";
      data += "      <value lang='en'>Tag 2</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui020008' width='80' desc='Tag 3 (Label)'>\r\n";
      data += "      <value lang='en'>Tag 3</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui020009' width='80' desc='Tag 4 (Label)'>\r\n";
      data += "      <value lang='en'>Tag 4</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui020010' width='80' desc='Force (Label)'>\r\n";
      data += "      <value lang='en'>Force</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui020011' width='80' desc='Bypass (Label)'>\r\n";
      data += "      <value lang='en'>Bypass</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui030001' width='80' desc='Effect Name (Label)'>\r\n";
      data += "      <value lang='en'>_Effect Name:</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui060001' width='80' desc='CEC variable name (Label)'>\r\n";
      data += "      <value lang='en'>_CEC variable name:</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      // The leading space inside desc is kept. Without a DTD, an XML parser does not trim
      // attribute values.
      data += "    <entry key='tbxtlt060001' width='200' desc=' The Cec name of the tag (tooltip)'>\r\n";
      data += "      <value lang='en'>The CEC name of the tag</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='tbxtlt060002' width='200' desc='Datatype of the tag (Tooltip)'>\r\n";
      data += "      <value lang='en'>Datatype of the tag</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui060002' width='80' desc='Datatype (label)'>\r\n";
      data += "      <value lang='en'>_Datatype:</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui060003' width='80' desc='PID (label)'>\r\n";
      // The label text is _P&amp;ID, which a reader decodes to _P&ID, so the mnemonic is P. WPF
      // treats only the underscore as the access-key marker, so the & shows as plain text.
      data += "      <value lang='en'>_P&amp;ID No:</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='tbxtlt060003' width='200' desc='PID Tooltip'>\r\n";
      // Each &amp; decodes to a single &, so this tooltip reads P&ID once parsed. The eight source
      // characters P&amp;ID become four.
      data += "      <value lang='en'>The P&amp;ID (piping and instrumentation diagram) number of the tag</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui060004' width='80' desc='IEC variable name label'>\r\n";
      data += "      <value lang='en'>_IEC variable name:</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='tbxtlt060004' width='200' desc='The Iec name of the tag tooltip'>\r\n";
      data += "      <value lang='en'>The IEC name of the tag</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='tbxtlt060005' width='200' desc='The Scope of the tag tooltip'>\r\n";
      data += "      <value lang='en'>The scope of the tag</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui060005' width='80' desc='Scope'>\r\n";
      data += "      <value lang='en'>_Scope:</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui060006' width='80' desc='Description Label'>\r\n";
      // The same text _Description: is stored under lblgui020002, lblgui040002 and here. Texts may
      // repeat across keys, but keep keys distinct: the XML itself does not stop two entries from
      // sharing one key.
      data += "      <value lang='en'>_Description:</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='tbxtlt060006' width='80' desc='The Description of the tag tooltip'>\r\n";
      data += "      <value lang='en'>The comment of the tag</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      // The two btngui06 entries use width 80, while the group buttons further down use 150 and
      // the Add and Delete buttons use 55.
      data += "    <entry key='btngui060001' width='80' desc='Add New Tag'>\r\n";
      data += "      <value lang='en'>Add New Tag</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='btngui060002' width='80' desc='Delete Tag'>\r\n";
      data += "      <value lang='en'>Delete Tag</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='dgrcol060001' width='80' desc='CEC (Columnheader)'>\r\n";
      data += "      <value lang='en'>CEC</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='dgrcol060002' width='80' desc='IEC (Columnheader)'>\r\n";
      data += "      <value lang='en'>IEC</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='dgrcol060003' width='80' desc='PId (Columnheader)'>\r\n";
      // The ampersand is escaped, so the parsed column text reads P&I Id.
      data += "      <value lang='en'>P&amp;I Id</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='dgrcol060004' width='80' desc='Type (Columnheader)'>\r\n";
      data += "      <value lang='en'>Type</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='dgrcol060005' width='80' desc='Scope (Columnheader)'>\r\n";
      data += "      <value lang='en'>Scope</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='dgrcol060006' width='80' desc='Conflict (Columnheader)'>\r\n";
      data += "      <value lang='en'>Conflict</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='dgrcol060007' width='80' desc='Refs (Columnheader)'>\r\n";
      data += "      <value lang='en'>Refs</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='dgrcol060008' width='200' desc='referenced objects (Columnheader)'>\r\n";
      data += "      <value lang='en'>referenced objects</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      // Attribute values follow the same escaping rule as element text, so desc also writes the
      // ampersand as &amp; and parses to Assoziated C&E Objects:.
      data += "    <entry key='lblgui060007' width='200' desc='Assoziated C&amp;E Objects:'>\r\n";
      data += "      <value lang='en'>Assoziated C&amp;E Objects:</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui060008' width='80' desc='Opc Path label'>\r\n";
      data += "      <value lang='en'>_Opc Path:</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='tbxtlt060007' width='200' desc='The Opc Path of the tag tooltip'>\r\n";
      data += "      <value lang='en'>The Opc Path of the tag</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='dgrcol060009' width='80' desc='Opcpath (Columnheader)'>\r\n";
      data += "      <value lang='en'>OPC Path</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      // The numeric widths in this list are 40, 45, 50, 55, 80, 85, 90, 110, 120, 150, 200 and
      // 300, alongside the empty and '*' forms.
      data += "    <entry key='lblgui060009' width='200' desc='Default OPC Server Update Rate in ms - Label'>\r\n";
      data += "      <value lang='en'>Default OPC Server Update Rate in ms:</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='tbxtlt060008' width='200' desc='The Update Rate in ms Tooltip'>\r\n";
      data += "      <value lang='en'>The Update Rate in ms</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui080001' width='80' desc='Tag Name label'>\r\n";
      data += "      <value lang='en'>_Tag Name:</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui080002' width='80' desc='Datatype label'>\r\n";
      data += "      <value lang='en'>_Datatype:</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui080003' width='80' desc='P&amp;ID. No label'>\r\n";
      data += "      <value lang='en'>_P&amp;ID. No:</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui080004' width='80' desc='Activation Condition label'>\r\n";
      data += "      <value lang='en'>_Activation Condition:</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='tbxtlt080001' width='200' desc='Tag Name tooltip'>\r\n";
      data += "      <value lang='en'>Tag Name</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='tbxtlt080002' width='200' desc='Datatype of the tag [READONLY] tooltip'>\r\n";
      // Square brackets have no special meaning in XML text, so [READONLY] is stored and read back
      // exactly as written.
      data += "      <value lang='en'>Datatype of the tag [READONLY]</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='tbxtlt080003' width='200' desc='The P&amp;ID.No of the Tag [READONLY] tooltip'>\r\n";
      data += "      <value lang='en'>The P&amp;ID.No of the Tag [READONLY]</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='tbxtlt080004' width='200' desc='Activation Condition for a tag'>\r\n";
      data += "      <value lang='en'>Activation Condition for a tag</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      // This entry repeats its full en text in desc. Nothing links the two copies, so both must be
      // edited to keep them the same.
      data += "    <entry key='tbxtlt080005' width='300' desc='The limit for a analog tag. Enter a real or integer value (e.g. 50.0).'>\r\n";
      data += "      <value lang='en'>The limit for a analog tag. Enter a real or integer value (e.g. 50.0).</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='tbxtlt080006' width='300' desc='The hysteresis of the limit. Enter a real or integer value (e.g. 5.0).'>\r\n";
      data += "      <value lang='en'>The hysteresis of the limit. Enter a real or integer value (e.g. 5.0).</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui080005' width='80' desc='Limit'>\r\n";
      data += "      <value lang='en'>_Limit:</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui080006' width='80' desc='Hysteresis'>\r\n";
      data += "      <value lang='en'>_Hysteresis:</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='tbxtlt080007' width='300' desc='Activation Condition for BOOL tags (Energize-To-Trip / Deenergize-To-Trip)'>\r\n";
      // Slashes, hyphens and parentheses are plain characters in XML text and need no escaping.
      data += "      <value lang='en'>Activation Condition for BOOL tags (Energize-To-Trip / Deenergize-To-Trip)</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      // Entries are not in key order. This tbxtlt030001 entry follows the 080 series, and
      // tbxtlt010002 further down follows the btntlt entries, so nothing that reads the list can
      // rely on sorted keys.
      data += "    <entry key='tbxtlt030001' width='200' desc='Non-Ambiguous effect name'>\r\n";
      data += "      <value lang='en'>Non-Ambiguous effect name</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='tbxtlt030002' width='200' desc='Description of current effect'>\r\n";
      data += "      <value lang='en'>Description of current effect</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      // XooM is stored exactly as written, here and in the lblgui030002 and dgrtlt990001 texts.
      data += "    <entry key='tbxtlt030003' width='200' desc='The X from XooM Value'>\r\n";
      data += "      <value lang='en'>The X from XooM Value</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui030002' width='80' desc='X value (from XooM)'>\r\n";
      data += "      <value lang='en'>_X value (from XooM):</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='btngui050001' width='150' desc='Add New Group'>\r\n";
      data += "      <value lang='en'>Add New Group</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='btngui050002' width='150' desc='Delete Group'>\r\n";
      data += "      <value lang='en'>Delete Group</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='dgrcol050001' width='45' desc='Show'>\r\n";
      data += "      <value lang='en'>Show</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='dgrcol050002' width='110' desc='Name'>\r\n";
      data += "      <value lang='en'>Name</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='dgrcol050003' width='110' desc='Description'>\r\n";
      data += "      <value lang='en'>Description</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui050001' width='80' desc='Group Name'>\r\n";
      data += "      <value lang='en'>_Group Name:</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui050002' width='80' desc='Group Description'>\r\n";
      data += "      <value lang='en'>_Group Description:</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui050003' width='80' desc='Show label'>\r\n";
      data += "      <value lang='en'>_Show:</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui050004' width='80' desc='Assigned Causes'>\r\n";
      data += "      <value lang='en'>Assigned Causes</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui050005' width='80' desc='Assigned Effects'>\r\n";
      data += "      <value lang='en'>Assigned Effects</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='tbxtlt050001' width='200' desc='Non-Ambiguous group name'>\r\n";
      data += "      <value lang='en'>Non-Ambiguous group name</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='tbxtlt050002' width='200' desc='Group description'>\r\n";
      data += "      <value lang='en'>Group description</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='tbxtlt050003' width='200' desc='Show the current group in filter'>\r\n";
      data += "      <value lang='en'>Show the current group in filter</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='dgrcol050004' width='110' desc='Cause Name'>\r\n";
      data += "      <value lang='en'>Cause Name</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='dgrcol050005' width='110' desc='Description'>\r\n";
      data += "      <value lang='en'>Description</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='dgrcol050006' width='110' desc='Effect Name'>\r\n";
      data += "      <value lang='en'>Effect Name</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='btngui050003' width='55' desc='Add'>\r\n";
      data += "      <value lang='en'>Add</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='btngui050004' width='55' desc='Delete'>\r\n";
      data += "      <value lang='en'>Delete</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='btntlt050001' width='200' desc='Add Cause to selected group'>\r\n";
      data += "      <value lang='en'>Add Cause to selected group</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='btntlt050002' width='200' desc='Delete Cause from selected group'>\r\n";
      data += "      <value lang='en'>Delete Cause from selected group</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='btntlt050003' width='200' desc='Add Effect to selected group'>\r\n";
      data += "      <value lang='en'>Add Effect to selected group</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='btntlt050004' width='200' desc='Delete Effect from selected group'>\r\n";
      data += "      <value lang='en'>Delete Effect from selected group</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='tbxtlt010002' width='200' desc='The id of the project.'>\r\n";
      data += "      <value lang='en'>The id of the project.</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='tbxtlt010003' width='200' desc='The version of the project.'>\r\n";
      data += "      <value lang='en'>The version of the project.</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='tbxtlt010004' width='200' desc='The name, who prepared the chart.'>\r\n";
      data += "      <value lang='en'>The name, who prepared the chart.</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='tbxtlt010005' width='200' desc='The preparation date.'>\r\n";
      data += "      <value lang='en'>The preparation date.</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='tbxtlt010006' width='200' desc='The name, who checked the chart.'>\r\n";
      data += "      <value lang='en'>The name, who checked the chart.</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='tbxtlt010007' width='200' desc='The checked date.'>\r\n";
      data += "      <value lang='en'>The checked date.</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui010004' width='80' desc='Version'>\r\n";
      data += "      <value lang='en'>_Version :</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui010005' width='80' desc='Prepared'>\r\n";
      // The underscore sits inside the word, before r, so with WPF's access-key handling this
      // label's key is R rather than P. Da_te and S_ynchronization further down mark t and y the
      // same way.
      data += "      <value lang='en'>P_repared :</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      // desc here ends with a space while the en text does not; the two are independent strings.
      data += "    <entry key='lblgui010006' width='80' desc='Date '>\r\n";
      data += "      <value lang='en'>Da_te :</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui010007' width='80' desc='Checked'>\r\n";
      data += "      <value lang='en'>_Checked :</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui070001' width='200' desc='C&amp;E Chart Options'>\r\n";
      data += "      <value lang='en'>C&amp;E Chart Options</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui070002' width='200' desc='Show Effect _P&amp;ID Column'>\r\n";
      data += "      <value lang='en'>Show Effect _P&amp;ID Column:</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui070003' width='200' desc='Show Cause _P&amp;ID Column:'>\r\n";
      data += "      <value lang='en'>Show Cause _P&amp;ID Column:</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui070004' width='200' desc='Programname'>\r\n";
      // No underscore appears here or in the next two entries, so these three labels carry no
      // access-key marker.
      data += "      <value lang='en'>Programname:</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui070005' width='200' desc='Programversion'>\r\n";
      data += "      <value lang='en'>Programversion:</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui070006' width='200' desc='Build'>\r\n";
      data += "      <value lang='en'>Build:</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui040001' width='80' desc='Intersection Value'>\r\n";
      data += "      <value lang='en'>_Intersection Value:</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui040002' width='80' desc='Description'>\r\n";
      data += "      <value lang='en'>_Description:</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui040003' width='80' desc='Selected Cause'>\r\n";
      data += "      <value lang='en'>Selected Cause:</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui040004' width='80' desc='Selected Effect'>\r\n";
      data += "      <value lang='en'>Selected Effect:</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='tbxtlt040001' width='200' desc='Intersection Value'>\r\n";
      data += "      <value lang='en'>Intersection Value</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='dgrcol990001' width='80' desc='Tag '>\r\n";
      data += "      <value lang='en'>Tag</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='dgrcol990002' width='110' desc='P&amp;I Id'>\r\n";
      data += "      <value lang='en'>P&amp;I Id</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='dgrcol990003' width='50' desc='AC'>\r\n";
      data += "      <value lang='en'>AC</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='dgrcol990004' width='40' desc='Fct.'>\r\n";
      data += "      <value lang='en'>Fct.</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='dgrcol990005' width='90' desc='Timing'>\r\n";
      data += "      <value lang='en'>Timing</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='dgrcol990006' width='85' desc='Cause'>\r\n";
      data += "      <value lang='en'>Cause</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='dgrcol990007' width='85' desc='Effect'>\r\n";
      data += "      <value lang='en'>Effect</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='dgrtlt990001' width='200' desc='Value M from XooM (Count of N or S Intersections)'>\r\n";
      data += "      <value lang='en'>Value M from XooM (Count of N or S Intersections)</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='dgrtlt040001' width='200' desc='Value'>\r\n";
      // The stored text is the literal word VALUE in capitals; dgrtlt040003 holds the same word
      // wrapped in parentheses.
      data += "      <value lang='en'>VALUE</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='dgrtlt040002' width='200' desc='Intersection is verified!'>\r\n";
      data += "      <value lang='en'>Intersection is verified!</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='dgrtlt040003' width='200' desc='(VALUE)'>\r\n";
      data += "      <value lang='en'>(VALUE)</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='dgrtlt040004' width='200' desc='Intersection is not verified!'>\r\n";
      data += "      <value lang='en'>Intersection is not verified!</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='heagui000001' width='80' desc='Main Tabheader'>\r\n";
      data += "      <value lang='en'>Main</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='heagui000002' width='80' desc='Cause Tabheader'>\r\n";
      data += "      <value lang='en'>Cause</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='heagui000003' width='80' desc='Effect Tabheader'>\r\n";
      data += "      <value lang='en'>Effect</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='heagui000004' width='80' desc='Intersection Tabheader'>\r\n";
      data += "      <value lang='en'>Intersection</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='heagui000005' width='80' desc='Grouping Tabheader'>\r\n";
      // The en text reads Filtering although desc names Grouping; desc does not have to match the
      // value text.
      data += "      <value lang='en'>Filtering</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='heagui000006' width='80' desc='Tags Tabheader'>\r\n";
      data += "      <value lang='en'>Tags</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='heagui000007' width='80' desc='OPC Tabheader'>\r\n";
      data += "      <value lang='en'>OPC</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='heagui000008' width='80' desc='Options Tabheader'>\r\n";
      data += "      <value lang='en'>Options</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='lblgui020012' width='80' desc='Synchronization Time (label)'>\r\n";
      data += "      <value lang='en'>S_ynchronization time:</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      // Both synchronization tooltips have an empty width, the same form the tbxval entries at the
      // top use.
      data += "    <entry key='tbxtlt020006' width='' desc='Synchronization Time for Function(tooltip)'>\r\n";
      data += "      <value lang='en'>Synchronization time for function</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      data += "    <entry key='tbxtlt020007' width='' desc='Synchronization Time for Time Function(tooltip)'>\r\n";
      data += "      <value lang='en'>Synchronization time for time function</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      // This is the last entry. A new entry goes after its closing </entry> and before
      // </guidictionary>, with the same attributes and the en and de value pair shown above.
      data += "    <entry key='tbxtlt040002' width='200' desc='Description Tooltip'>\r\n";
      data += "      <value lang='en'>Description of current intersection</value>\r\n";
      data += "      <value lang='de'></value>\r\n";
      data += "    </entry>\r\n";
      // Closing tags must come in the reverse order of the opening ones: guidictionary first, then
      // app.
      data += "  </guidictionary>\r\n";
      data += "</app>\r\n";
      // The blank line after </app> is whitespace after the root element, which XML allows; any
      // non-whitespace text there would make parsing fail.
      data += "\r\n";
      // Encoding.UTF8.GetBytes returns the encoded characters without a byte order mark, so the
      // stream begins directly with <?xml. The MemoryStream wraps that new byte array at position
      // 0. It is a fresh object on each call, so disposing it after reading affects no other
      // caller.
      return new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(data));
    }
  }
}
