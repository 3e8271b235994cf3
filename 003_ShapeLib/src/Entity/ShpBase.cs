using System.Collections.Generic;

namespace ShapeLib.Entity
{
    /// <summary>
    /// シェープの1レコード(図形と属性)
    /// </summary>
    public abstract class ShpBase
    {
        /// <summary>
        /// 属性値(DBFの列順)
        /// </summary>
        public List<string> Attributes { get; } = new List<string>();
    }
}
