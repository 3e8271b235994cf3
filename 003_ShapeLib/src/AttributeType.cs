namespace ShapeLib
{
    /// <summary>
    /// DBF属性の型
    /// </summary>
    public enum AttributeType
    {
        /// <summary>整数(数値型 N、長さは桁数)</summary>
        Integer,
        /// <summary>文字列(文字型 C、長さは文字数)</summary>
        String,
        /// <summary>マルチバイト文字列(文字型 C、長さはShift_JISのバイト数)</summary>
        Multibyte
    }
}
