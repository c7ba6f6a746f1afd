using System.IO;
using System.Linq;
using System.Xml.Linq;
using DevExpress.XtraGrid.Views.Grid;

namespace DrabeTia.Client2.DataGridSettings
{
    /// <summary>
    /// Writes a grid view's column layout (field, place, width, sort order) as XML.
    /// </summary>
    public static class GridLayoutSerializer
    {
        public static void SaveGridLayout(GridView view, Stream stream)
        {
            new XElement("GridLayout",
                view.Columns.Select(column => new XElement("Column",
                    new XAttribute("FieldName", column.FieldName),
                    new XAttribute("VisibleIndex", column.VisibleIndex),
                    new XAttribute("Width", column.Width),
                    new XAttribute("SortOrder", column.SortOrder)))).Save(stream);
        }
    }
}
