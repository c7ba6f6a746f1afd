/*
 * Checks SafeRecordset against recordsets persisted as ADO XML. It covers round trips through
 * ToString, field metadata and values, typed reads with GetField, and ADO filtering and finding.
 * Each test opens a recordset with Open from one of two XML constants and disposes it with using.
 * The schema part of each constant gives column names, types and sizes, and the rs:data part gives
 * one z:row element per record.
 */
using System;
using System.Text;
using ADODB;
using Drabetia.Dictation.Data.Services.ADODB;
using Xunit;

namespace DrabeTia.Tests.Data
{
    /// <summary>
    /// Recordsets as the server sends them (ADO XML persistence), read through Drabetia.Dictation.Data.Services.ADODB.
    /// </summary>
    public class RecordsetTests
    {
        /// <summary>
        /// The second row leaves out J_NOTES, which the schema marks nullable, so it reads as
        /// DBNull. In the first row, J_NOTES decodes &amp;amp; to &amp;, the character references
        /// to a CR LF pair, and the verbatim string's doubled quotes to one quote each.
        /// </summary>
        private const string JobsXml =
@"<xml xmlns:s='uuid:BDC6E3F0-6DA3-11d1-A2A3-00AA00C14882' xmlns:dt='uuid:C2F41010-65B3-11d1-A29F-00AA00C14882'
	xmlns:rs='urn:schemas-microsoft-com:rowset' xmlns:z='#RowsetSchema'>
<s:Schema id='RowsetSchema'>
	<s:ElementType name='row' content='eltOnly'>
		<s:AttributeType name='J_JNUMBER' rs:number='1'><s:datatype dt:type='int' dt:maxLength='4'/></s:AttributeType>
		<s:AttributeType name='J_NOTES' rs:number='2' rs:nullable='true'><s:datatype dt:type='string' dt:maxLength='254'/></s:AttributeType>
		<s:AttributeType name='J_STDATE' rs:number='3'><s:datatype dt:type='dateTime' rs:dbtype='timestamp' dt:maxLength='16'/></s:AttributeType>
		<s:AttributeType name='J_ONHOLD' rs:number='4'><s:datatype dt:type='boolean' dt:maxLength='2'/></s:AttributeType>
		<s:extends type='rs:rowbase'/>
	</s:ElementType>
</s:Schema>
<rs:data>
	<z:row J_JNUMBER='1001' J_NOTES='Call &amp; confirm&#x0D;&#x0A;""urgent""' J_STDATE='2024-03-05T09:30:00' J_ONHOLD='True'/>
	<z:row J_JNUMBER='1002' J_STDATE='2024-03-06T14:00:00' J_ONHOLD='False'/>
</rs:data>
</xml>";

        /// <summary>
        /// Four job types with ids 1, 2, 3 and 1000000; &amp;apos; gives the apostrophe that the
        /// Find test matches.
        /// </summary>
        private const string JobTypesXml =
@"<xml xmlns:s='uuid:BDC6E3F0-6DA3-11d1-A2A3-00AA00C14882' xmlns:dt='uuid:C2F41010-65B3-11d1-A29F-00AA00C14882'
	xmlns:rs='urn:schemas-microsoft-com:rowset' xmlns:z='#RowsetSchema'>
<s:Schema id='RowsetSchema'>
	<s:ElementType name='row' content='eltOnly'>
		<s:AttributeType name='JT_ID' rs:number='1'><s:datatype dt:type='int' dt:maxLength='4'/></s:AttributeType>
		<s:AttributeType name='JT_DESC' rs:number='2'><s:datatype dt:type='string' dt:maxLength='50'/></s:AttributeType>
	</s:ElementType>
</s:Schema>
<rs:data>
	<z:row JT_ID='1' JT_DESC='Letter'/>
	<z:row JT_ID='2' JT_DESC='O&apos;Brien memo'/>
	<z:row JT_ID='3' JT_DESC='Report'/>
	<z:row JT_ID='1000000' JT_DESC='Hidden'/>
</rs:data>
</xml>";

        /// <summary>
        /// Wraps a new ADO recordset in SafeRecordset and opens it from the XML's UTF-8 bytes; the
        /// caller owns and disposes the result.
        /// </summary>
        private static SafeRecordset Open(string xml)
        {
            var recordset = new SafeRecordset(new RecordsetClass());
            recordset.Open(new System.IO.MemoryStream(Encoding.UTF8.GetBytes(xml)));
            return recordset;
        }

        [Fact]
        public void RecordsetSavedAsXmlReadsBackWithItsFieldsAndRows()
        {
            string xml;
            using (var received = Open(JobsXml))
            {
                // Saving to XML and then opening that text checks that ToString writes everything
                // Open needs to rebuild the recordset.
                xml = received.ToString(PersistFormatEnum.adPersistXML);
            }

            using (var recordset = Open(xml))
            {
                Assert.Equal(2, recordset.RecordCount);
                Assert.Equal(new[] { "J_JNUMBER", "J_NOTES", "J_STDATE", "J_ONHOLD" },
                    new[] { recordset.Fields[0].Name, recordset.Fields[1].Name, recordset.Fields[2].Name, recordset.Fields[3].Name });
                Assert.Equal(DataTypeEnum.adDBTimeStamp, recordset.Fields["J_STDATE"].Type);
                // DefinedSize comes from the schema's dt:maxLength, and the timestamp dbtype is
                // what makes J_STDATE adDBTimeStamp.
                Assert.Equal(254, recordset.Fields["J_NOTES"].DefinedSize);

                // Field names match regardless of case.
                Assert.Equal(1001, recordset.Fields["j_jnumber"].Value);
                Assert.Equal("Call & confirm\r\n\"urgent\"", recordset.Fields["J_NOTES"].Value);
                Assert.Equal(new DateTime(2024, 3, 5, 9, 30, 0), recordset.Fields["J_STDATE"].Value);
                Assert.Equal(true, recordset.Fields["J_ONHOLD"].Value);
                recordset.MoveNext();
                Assert.Equal(1002, recordset.Fields[0].Value);
                Assert.Equal(DBNull.Value, recordset.Fields["J_NOTES"].Value);
                Assert.Equal(false, recordset.Fields["J_ONHOLD"].Value);
                recordset.MoveNext();
                Assert.True(recordset.EOF);
                // An unknown name gives null from the Fields indexer, whereas GetField throws for
                // it.
                Assert.Null(recordset.Fields["DragonSpeechKitToken"]);
            }
        }

        [Fact]
        public void RecordsetSavedAsXmlKeepsTextOutsideAscii()
        {
            // Non-ASCII text put in place of one description must come out of ToString unchanged.
            using (var received = Open(JobTypesXml.Replace("Report", "Überweisung an Dr. Müller")))
            {
                Assert.Contains("Überweisung an Dr. Müller", received.ToString(PersistFormatEnum.adPersistXML));
            }
        }

        [Fact]
        public void GetFieldReadsTypedValuesNullsAsDefaultAndRefusesUnknownFields()
        {
            using (var recordset = Open(JobsXml))
            {
                Assert.Equal(1001, recordset.GetField<int>("J_JNUMBER"));
                recordset.MoveNext();
                // A DBNull value reads as default(T), which is null for string.
                Assert.Null(recordset.GetField<string>("J_NOTES"));
                Assert.Equal(new DateTime(2024, 3, 6, 14, 0, 0), recordset.GetField<DateTime>("j_stdate"));
                Assert.Throws<ArgumentException>(() => recordset.GetField<int>("J_MISSING"));
            }
        }

        [Fact]
        public void SafeRecordsetFiltersAndFindsAsTheAuthorLookupsAsk()
        {
            using (var safeRecordset = Open(JobTypesXml))
            {
                // The cast through object compiles whatever SafeRecordset declares, and it
                // succeeds at run time only if the instance implements ADODB's Recordset
                // interface; Filter and Find below go through that interface.
                var recordset = (Recordset)(object)safeRecordset;

                recordset.Filter = "jt_id = 1 or jt_id = 3";
                Assert.Equal(2, recordset.RecordCount);
                Assert.Equal("Letter", recordset.Fields["jt_desc"].Value);
                recordset.MoveNext();
                Assert.Equal("Report", recordset.Fields["jt_desc"].Value);

                // A new Filter replaces the previous one instead of narrowing it; only id 1000000
                // exceeds 999999.
                recordset.Filter = "jt_id > 999999";
                Assert.Equal(1, recordset.RecordCount);
                Assert.Equal("Hidden", recordset.Fields["jt_desc"].Value);

                recordset.Filter = FilterGroupEnum.adFilterNone;
                Assert.Equal(4, recordset.RecordCount);
                // Find searches forward from the current record, so MoveFirst is needed after the
                // filters moved it. The doubled single quote stands for one apostrophe, and the
                // match ignores case, so it lands on id 2.
                recordset.MoveFirst();
                recordset.Find("jt_desc = 'o''brien memo'");
                Assert.Equal(2, recordset.Fields["jt_id"].Value);
                // Searching on from record 2 finds no id 7 and leaves the recordset at EOF.
                recordset.Find("jt_id = 7");
                Assert.True(recordset.EOF);
            }
        }
    }
}
