/*
 * Declares helper types and static data used by the main form. DzoneKind pairs a zone kind with a
 * label and a property name, and the static DzoneKinds list holds two of them. MapOffsetInfo holds
 * a longitude and latitude pair. CaptureEntity describes one block copy: source screen corner,
 * destination corner, block size and raster operation, plus coordinates from CoordinateEntity.
 */
using CefSharp.WinForms;
using static HazardMapCore.Common.Constant;
using HazardMapCore.Entity.Project;
using LoggerLib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Xml.Serialization;
using CefSharp;
using System.Drawing;
using System.Drawing.Imaging;
using System.Resources;

namespace HazardMapCore.View
{
    public partial class MainForm : BaseForm
    {
        #region const/readonly
        /// <summary>
        /// Static readonly, so one value is shared by every form; the M suffix makes the literal a
        /// decimal.
        /// </summary>
        private static readonly decimal DefaultOpacity = 100M;
        #endregion const/readonly

        /// <summary>
        /// Links a DzoneKinds enum value to a display label and a property name string; the static
        /// DzoneKinds list below builds the two instances made here.
        /// </summary>
        public class DzoneKind
        {
            public DzoneKinds Kind
            {
                get;set;
            }
            public string DisplayName
            {
                get;set;
            }
            public string PropertyName
            {
                get;set;
            }
        }

        /// <summary>
        /// Both properties are virtual, so a derived type may override how the offset is stored.
        /// </summary>
        public class MapOffsetInfo
        {
            public virtual double Lon
            {
                get;set;
            }
            public virtual double Lat
            {
                get;set;
            }
        }

        /// <summary>
        /// Each constructor sets only some members, and unset points or sizes keep their struct
        /// defaults: Point (0, 0) and Size 0 x 0.
        /// </summary>
        private class CaptureEntity : CoordinateEntity
        {
            public Point UpperLeftSource
            {
                get;set;
            }
            public Point UpperLeftDest
            {
                get;set;
            }
            public Size BlockRegionSize
            {
                get;set;
            }
            public CopyPixelOperation CopyPixelOp
            {
                // Every constructor overwrites this initializer with its copyOp argument, which
                // also defaults to SourceCopy.
                get;set;
            } = CopyPixelOperation.SourceCopy;

            public CaptureEntity(Point upLeftSource, Point upLeftDest, CopyPixelOperation copyOp = CopyPixelOperation.SourceCopy)
            {
                UpperLeftSource = upLeftSource;
                UpperLeftDest = upLeftDest;
                CopyPixelOp = copyOp;
            }

            /// <summary>
            /// The source corner is the control's client origin in screen coordinates. For example,
            /// a client area starting at screen (120, 80) gives UpperLeftSource (120, 80).
            /// </summary>
            public CaptureEntity(Control ctrl, Point upLeftDest, double lat, double lon, CopyPixelOperation copyOp = CopyPixelOperation.SourceCopy)
            {
                UpperLeftSource = ctrl.PointToScreen(new Point(0, 0));
                UpperLeftDest = upLeftDest;
                BlockRegionSize = ctrl.Size;
                CopyPixelOp = copyOp;
                Lat = lat;
                Lon = lon;
            }

            /// <summary>
            /// UpperLeftSource is not set here, so it stays at (0, 0).
            /// </summary>
            public CaptureEntity(Point upLeftDest, Size blockSize, double lat, double lon, CopyPixelOperation copyOp = CopyPixelOperation.SourceCopy)
            {
                UpperLeftDest = upLeftDest;
                BlockRegionSize = blockSize;
                CopyPixelOp = copyOp;
                Lat = lat;
                Lon = lon;
            }

            public CaptureEntity(Point upLeftSource, Point upLeftDest, Size blockSize, CopyPixelOperation copyOp = CopyPixelOperation.SourceCopy)
            {
                UpperLeftSource = upLeftSource;
                UpperLeftDest = upLeftDest;
                BlockRegionSize = blockSize;
                CopyPixelOp = copyOp;
            }
        }

        /// <summary>
        /// The enum values need the full Common.Constant.DzoneKinds name because this field's own
        /// name hides the enum type inside the class.
        /// </summary>
        private static List<DzoneKind> DzoneKinds = new List<DzoneKind>() { new DzoneKind { Kind = Common.Constant.DzoneKinds.Sinsui, DisplayName = "浸水", PropertyName = "危険区域" },
                                                                            new DzoneKind { Kind = Common.Constant.DzoneKinds.Dosya, DisplayName = "土砂", PropertyName = "A33_002" }  };

        /// <summary>
        /// Static readonly, so the Uri is parsed once during type initialization.
        /// </summary>
        private static readonly Uri testuri = new Uri("http://cyberjapandata.gsi.go.jp/xyz/std/1/1/1.png");
    }
}
