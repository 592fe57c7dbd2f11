/*
 * A typed DataSet built by hand, with one "Pictures" table holding name, URL, status, percentage,
 * KB so far and full size. The table's overrides make NewRow produce PicturesRow objects. Each row
 * property writes its column by name, and there are no typed getters, so values are read back
 * through the DataRow indexer.
 */
using System;
using System.Data;

namespace GISO
{
    public class DownloadStatusDS : DataSet
    {
        PicturesDataTable _pictures = new PicturesDataTable();

        public PicturesDataTable Pictures
        {
            get { return _pictures; }
        }

        public DownloadStatusDS()
        {
            this.DataSetName = "DownloadStatusDS";
            // The same instance is both Pictures and Tables["Pictures"], so rows added through
            // either one are seen by both.
            this.Tables.Add(_pictures);
        }

        public class PicturesDataTable : DataTable
        {
            public PicturesDataTable() : base("Pictures")
            {
                this.Columns.Add("PicName", typeof(string));
                this.Columns.Add("PicURL", typeof(string));
                this.Columns.Add("Status", typeof(string));
                this.Columns.Add("Percentage", typeof(double));
                this.Columns.Add("SizeSoFar", typeof(double));
                this.Columns.Add("FullSize", typeof(double));
            }

            public PicturesRow NewPicturesRow()
            {
                // The cast holds only because GetRowType and NewRowFromBuilder below make NewRow
                // build a PicturesRow.
                return (PicturesRow)this.NewRow();
            }

            public void AddPicturesRow(PicturesRow row)
            {
                // Rows.Add throws ArgumentException for a row created by another table.
                this.Rows.Add(row);
            }

            protected override Type GetRowType()
            {
                return typeof(PicturesRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new PicturesRow(builder);
            }
        }

        public class PicturesRow : DataRow
        {
            internal PicturesRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string PicName
            {
                // Each name must match a column added in the table constructor, or setting the
                // property throws ArgumentException.
                set { this["PicName"] = value; }
            }

            public string PicURL
            {
                set { this["PicURL"] = value; }
            }

            public string Status
            {
                set { this["Status"] = value; }
            }

            public double Percentage
            {
                set { this["Percentage"] = value; }
            }

            public double SizeSoFar
            {
                set { this["SizeSoFar"] = value; }
            }

            public double FullSize
            {
                set { this["FullSize"] = value; }
            }
        }
    }
}
