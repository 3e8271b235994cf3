/*
 * Displays the lower-left and upper-right corners of a map area as longitude and latitude labels.
 * The two write-only properties store the given coordinate and format its values with the shared
 * format; a null coordinate is stored as null and shown as zero in both labels.
 */
using System.Windows.Forms;
using HazardMapCore.Common;
using HazardMapCore.Entity.Project;

namespace HazardMapCore.View.Panel
{
    public partial class MapAreaInfoPanel : BasePanel
    {
        #region Field
        protected CoordinateEntity ld;
        protected CoordinateEntity ru;
        #endregion

        #region Property
        public new CoordinateEntity LeftDown
        {
            set
            {
                ld = value;

                // Null is shown as 0 in the same format as real values, so the labels keep one
                // layout either way.
                if (value == null)
                {
                    txtLeftDownLon.Text = 0.ToString(Constant.LonLatFormat);
                    txtLeftDownLat.Text = 0.ToString(Constant.LonLatFormat);
                }
                else
                {
                    txtLeftDownLon.Text = value.Lon.ToString(Constant.LonLatFormat);
                    txtLeftDownLat.Text = value.Lat.ToString(Constant.LonLatFormat);
                }
            }
        }
        /// <summary>
        /// Same handling as LeftDown, but for the upper-right group box.
        /// </summary>
        public new CoordinateEntity RightUp
        {
            set
            {
                ru = value;

                if (value == null)
                {
                    txtRightUpLon.Text = 0.ToString(Constant.LonLatFormat);
                    txtRightUpLat.Text = 0.ToString(Constant.LonLatFormat);
                }
                else
                {
                    txtRightUpLon.Text = value.Lon.ToString(Constant.LonLatFormat);
                    txtRightUpLat.Text = value.Lat.ToString(Constant.LonLatFormat);
                }
            }
        }
        #endregion

        #region Constructor
        public MapAreaInfoPanel()
        {
            InitializeComponent();
        }


        #endregion
    }
}
