/*
 * Loads the embedded Ribbon.xml as a list of RibbonItemMetaData through
 * Utility.DeserializeFromString and keys it by Name. It checks two entries: a context tab's
 * umbrella, siblings and width, and an umbrella whose Text, IconName and Tag read as empty
 * strings, which the property initializers supply.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TransitionCommon;
using Xunit;

namespace TransitionCommon.Tests
{
    /// <summary>
    /// Reads the example's ribbon metadata as Office2010ControlBase.LoadXML does.
    /// </summary>
    public class RibbonMetaDataTests
    {
        private static Dictionary<string, RibbonItemMetaData> LoadExample()
        {
            string xml;
            using (StreamReader sr = new StreamReader(typeof(RibbonMetaDataTests).Assembly.GetManifestResourceStream("Ribbon.xml")))
                xml = sr.ReadToEnd();
            List<RibbonItemMetaData> items = Utility.DeserializeFromString(xml, typeof(List<RibbonItemMetaData>)) as List<RibbonItemMetaData>;
            // ToDictionary throws on a repeated or null Name, so every item in the example XML
            // needs a distinct name.
            return items.ToDictionary(o => o.Name, o => o);
        }

        [Fact]
        public void ContextEntryNamesItsUmbrellaAndSiblings()
        {
            RibbonItemMetaData format = LoadExample()["FormatTab"];
            Assert.True(format.IsContextMenu);
            Assert.Equal("ToolsUmbrella", format.UmbrellaName);
            // The list names a single sibling, so it holds no comma.
            Assert.Equal("LayoutTab", format.SiblingList);
            Assert.Equal(80, format.Width);
        }

        [Fact]
        public void MissingTextIconAndTagReadAsEmpty()
        {
            RibbonItemMetaData umbrella = LoadExample()["ToolsUmbrella"];
            Assert.Equal("", umbrella.Text);
            Assert.Equal("", umbrella.IconName);
            Assert.Equal("", umbrella.Tag);
        }
    }
}
