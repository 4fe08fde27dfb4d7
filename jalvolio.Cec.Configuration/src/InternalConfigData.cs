/*
 * Holds a fixed XML configuration as a verbatim string literal and returns it as a new in-memory
 * stream of UTF-8 bytes. The document has one app root with two sections. The configuration
 * section lists data types, activation conditions, scopes, logic functions, timer functions,
 * intersection values and static constants. The validation section pairs a target id with a
 * regular expression, a canempty flag and a message id. Nothing is cached or kept between calls,
 * so each caller gets its own stream over the same content, and no caller can change what later
 * calls return.
 */
using System;
using System.IO;
using System.Text;

namespace jalvolio.Cec.Configuration
{
    /// <summary>
    /// Built-in configuration for the cause-and-effect editor, returned as an XML stream with the
    /// same app root layout the importer reads.
    /// </summary>
    public class InternalConfigData
    {

        /// <summary>
        /// Each call builds a new MemoryStream over the UTF-8 bytes, so the caller owns the
        /// returned stream and reads it from position zero.
        /// </summary>
        public static Stream GetData()
        {

            // This holds String.Empty only until the next statement overwrites it with the
            // literal, so only the literal ever reaches the encoder.
            string rawData = String.Empty;
            // The string is verbatim, so backslashes in the regex attributes such as \s, \w and \d
            // reach the XML exactly as typed. Attribute values use single quotes, so the literal
            // needs no escaped double quotes. Angle brackets inside regex values are written as
            // &lt; and &gt;, which an XML parser turns back into < and > when the attribute is
            // read; raw brackets there would make the document fail to parse. Data types and
            // activation conditions use the same two group values, bool and ana. As a worked
            // example, the timing pattern matches T#500 ms as follows: T matches (T|t), # matches
            // itself, 500 fits [0-9]{0,8}, the space fits \s*, and ms is the first unit
            // alternative.
            rawData = @"<?xml version='1.0' encoding='utf-8'?>
<app>
  <configuration>
    <datatypes>
      <datatype id='dt0001' value='BOOL' isboolean='true' group='bool' crc='CA-DE-74-0C' />
      <datatype id='dt0002' value='SAFEBOOL' isboolean='true' group='bool' crc='4C-6E-1F-B9' />
      <datatype id='dt0003' value='REAL' isboolean='false' group='ana' crc='09-CE-9D-B7' />
      <datatype id='dt0004' value='INT' isboolean='false' group='ana' crc='30-EB-13-14' />
      <datatype id='dt0005' value='BYTE' isboolean='false' group='ana' crc='6C-FB-05-6D' />
      <datatype id='dt0006' value='DINT' isboolean='false' group='ana' crc='1B-CD-4F-9B' />
      <datatype id='dt0007' value='DWORD' isboolean='false' group='ana' crc='99-D3-75-13' />
      <datatype id='dt0007' value='WORD' isboolean='false' group='ana' crc='C4-3A-40-46' />
      <datatype id='dt0008' value='LINT' isboolean='false' group='ana' crc='E7-27-35-D5' />
      <datatype id='dt0009' value='LREAL' isboolean='false' group='ana' crc='05-06-44-99' />
      <datatype id='dt0010' value='LWORD' isboolean='false' group='ana' crc='1F-E6-D7-56' />
      <datatype id='dt0011' value='SINT' isboolean='false' group='ana' crc='83-31-AC-C6' />
    </datatypes>
    <activationconditionlists>
      <actcondition id='ac0001' group='bool' value='DTT' short='DTT' crc='8E-3D-A2-08' />
      <actcondition id='ac0002' group='bool' value='ETT' short='ETT' crc='5E-6A-A4-83' />
      <actcondition id='ac0003' group='ana' value='High Level' short='HL' crc='09-8A-BB-B3' />
      <actcondition id='ac0004' group='ana' value='Low Level' short='LL' crc='7E-D3-FF-2A' />
    </activationconditionlists>
    <scopelist>
      <scope id='sc0001' value='GLOBAL' isinternal='false' crc='A6-62-C9-E9' />
      <scope id='sc0002' value='LOCAL' isinternal='false' crc='15-A1-E4-63' />
      <scope id='sc0003' value='INTERNAL' isinternal='true' crc='63-E4-DE-C9' />
    </scopelist>
    <functionlists>
      <function id='fc0002' value='AND' issynchronize='false' crc='0B-0E-28-B8' />
      <function id='fc0003' value='OR' issynchronize='false' crc='44-6F-BC-D4' />
      <function id='fc0004' value='XOR' issynchronize='false' crc='68-18-91-00' />
    </functionlists>
    <timefunctionslists>
      <timefunction id='tf0002' value='TON' issynchronize='false' crc='A2-4A-74-F7' />
      <timefunction id='tf0003' value='TOF' issynchronize='false' crc='59-62-E2-D9' />
      <timefunction id='tf0004' value='TP' issynchronize='false' crc='2A-43-B8-73' />
    </timefunctionslists>
    <intersectionvalues>
      <isentry id='is0002' value='R' description='Reset' issetting='false' crc='79-03-79-E0' />
      <isentry id='is0003' value='S' description='Store' issetting='true' crc='31-04-41-9D' />
      <isentry id='is0004' value='N' description='Not Stored' issetting='true' crc='42-3E-6E-6F' />
    </intersectionvalues>
    <staticconstants crc='70-38-45-21'>
      <forced id='st0001' value='Force' />
      <bypassed id='st0002' value='Bypass' />
      <null id='st0003' value='[null]' />
    </staticconstants>
  </configuration>
  <validation>
    <valentry id='va0003' targetid='causeTimingTxt' canempty='true' regex='(T|t)#[0-9]{0,8}\s*(ms|s|m)' messageid='tbxval00001' description='Validate Timing' crc='60-89-F4-EA' />
    <valentry id='va0004' targetid='causeNameTxt' canempty='false' regex='[A-Za-z][0-9A-Za-z_]{5,60}' messageid='tbxval00004' description='Validate CEName' crc='CB-73-F7-08' />
    <valentry id='va0005' targetid='causeDescriptionTxt' canempty='true' regex='\w+[\w\s._&lt;&gt;:-]*' messageid='tbxval00005' description='Validate Description' crc='51-37-DA-4B' />
    <valentry id='va0006' targetid='effectNameTxt' canempty='false' regex='[A-Za-z][0-9A-Za-z_]{5,60}' messageid='tbxval00004' description='Validate CEName' crc='5B-4A-88-58' />
    <valentry id='va0007' targetid='effectTimingTxt' canempty='true' regex='(T|t)#[0-9]{0,8}\s*(ms|s|m)' messageid='tbxval00001' description='Validate Timing' crc='1B-1B-65-85' />
    <valentry id='va0008' targetid='effectDescriptionTxt' canempty='true' regex='\w+[\w\s._&lt;&gt;:-]*' messageid='tbxval00005' description='Validate Description' crc='49-E4-87-8A' />
    <valentry id='va0009' targetid='effectXoomTxt' canempty='false' regex='[0-9]{1,3}' messageid='tbxval00001' description='Validate Xoom' crc='C7-3D-73-02' />
    <valentry id='va0010' targetid='txtProjectName' canempty='false' regex='\w+[\w\s-_]{5,}' messageid='tbxval00004' description='Validate Projectname' crc='D9-71-EC-EC' />
    <valentry id='va0011' targetid='txtProjectId' canempty='false' regex='[A-Za-z][0-9A-Za-z_]{3,}' messageid='tbxval00004' description='Validate Projectid' crc='62-47-FD-E1' />
    <valentry id='va0012' targetid='txtProjectVersion' canempty='false' regex='[0-9][0-9\.]{1,4}' messageid='tbxval00004' description='Validate Projectversion' crc='06-8C-16-ED' />
    <valentry id='va0013' targetid='txtPrepDate' canempty='true' regex='^(19|20)\d\d[//](0[1-9]|1[012])[//](0[1-9]|[12][0-9]|3[01])$' messageid='tbxval00001' description='Validate Prep date' crc='21-6C-0D-A9' />
    <valentry id='va0014' targetid='txtPrepName' canempty='true' regex='[0-9A-Za-z- ]{2,40}' messageid='tbxval00004' description='Validate Prep name' crc='C1-60-BE-89' />
    <valentry id='va0015' targetid='txtCheckDate' canempty='true' regex='^(19|20)\d\d[//](0[1-9]|1[012])[//](0[1-9]|[12][0-9]|3[01])$' messageid='tbxval00001' description='Validate Check date' crc='1F-88-02-36' />
    <valentry id='va0016' targetid='txtCheckName' canempty='true' regex='[0-9A-Za-z- ]{2,40}' messageid='tbxval00004' description='Validate Check name' crc='58-7B-4C-7A' />
    <valentry id='va0017' targetid='varCecNameTxt' canempty='false' regex='[A-Za-z][0-9A-Za-z_.]{7,32}' messageid='tbxval00004' description='Validate Variable CecName' crc='73-C0-B8-A6' />
    <valentry id='va0018' targetid='varIecNameTxt' canempty='true' regex='[A-Za-z][0-9A-Za-z_.]{7,32}' messageid='tbxval00004' description='Validate Variable IecName' crc='CB-5E-10-B3' />
    <valentry id='va0019' targetid='varPidTxt' canempty='true' regex='\w+[\w\s._]*' messageid='tbxval00001' description='Validate Variable PID' crc='22-BF-F1-95' />
    <valentry id='va0020' targetid='varDescTxt' canempty='true' regex='\w+[\w\s._&lt;&gt;:-]*' messageid='tbxval00001' description='Validate Variable Description' crc='E3-CE-B3-32' />
    <valentry id='va0021' targetid='varScopeCmb' canempty='true' regex='[A-Za-z]{2,20}' messageid='tbxval00001' description='Validate Variable Scope' crc='29-3D-51-A3' />
    <valentry id='va0022' targetid='varDtCmb' canempty='false' regex='[A-Za-z]{2,20}' messageid='tbxval00001' description='Validate Variable Datatype' crc='64-C5-DF-6E' />
    <valentry id='va0023' targetid='grNameTxt' canempty='false' regex='[A-Za-z][0-9A-Za-z_\s]{5,60}' messageid='tbxval00001' description='Validate Group Name' crc='79-51-97-6E' />
    <valentry id='va0024' targetid='grDescTxt' canempty='true' regex='\w+[\w\s._&lt;&gt;:-]*' messageid='tbxval00001' description='Validate Group Description ' crc='FF-78-52-37' />
    <valentry id='va0025' targetid='varHystereseTxt' canempty='true' regex='^[0-9]+\.{0,1}[0-9]*$' messageid='tbxval00001' description='Validate Variable Hysterese  (CauseTag View)' crc='56-18-C2-53' />
    <valentry id='va0026' targetid='varLimitTxt' canempty='false' regex='^[0-9]+\.{0,1}[0-9]*$' messageid='tbxval00001' description='Validate Variable Limit  (CauseTag View)' crc='D5-B8-67-D1' />
    <valentry id='va0027' targetid='varOpcPathTxt' canempty='true' regex='\w+[\w\s.:_//\\]*' messageid='tbxval00001' description='Validate Variable Opc Path (OPC View)' crc='FA-A6-70-F7' />
    <valentry id='va0028' targetid='opcServerUpdateRateTxt' canempty='false' regex='^[0-9]*$' messageid='tbxval00001' description='Validate Opc Server UpdateRate (OPC View)' crc='04-87-6F-32' />
    <valentry id='va0029' targetid='intersectionDescriptionTxt' canempty='true' regex='\w+[\w\s._&lt;&gt;:-]*' messageid='tbxval00005' description='Validate Description' crc='59-F0-70-50' />
  </validation>
</app>";
            // The variable is declared as the abstract Stream type, which matches the method's
            // return type, so callers see only the Stream API and not the MemoryStream behind it.
            Stream myDataStream;
            // Encoding the text as UTF-8 agrees with the encoding named in the XML declaration, so
            // the reader decodes the bytes as written.
            byte[] dataBytes = Encoding.UTF8.GetBytes(rawData);
            // A MemoryStream built from a byte array has a fixed length equal to that array and
            // starts at position zero. A reader therefore sees the whole document, beginning at
            // the XML declaration, without seeking first. Because the length is fixed, a write
            // that would extend the stream past the array throws NotSupportedException instead of
            // growing it.
            myDataStream = new MemoryStream(dataBytes);
            // The stream is returned unread and is not disposed here, so disposing it is left to
            // the caller; since it is backed only by memory, it holds no file or operating-system
            // handle. Because each call encodes the literal again, repeated calls cost one new
            // byte array and one new stream each.
            return myDataStream;
        }
    }
}
