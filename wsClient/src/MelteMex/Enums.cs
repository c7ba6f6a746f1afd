using System;

namespace MelteMex
{
    /// <summary>
    /// BlockMarkFlag enumeration
    /// </summary>
    public enum BlockMarkFlag
    {
        /// <summary>
        /// Sets BlockMark type as start block
        /// </summary>
        wsBlockStart,
        /// <summary>
        /// Sets BlockMark type as end block
        /// </summary>
        wsBlockEnd
    }

    /// <summary>
    /// CloseFlag enumeration
    /// </summary>	
    public enum CloseFlag
    {
        /// <summary>
        /// Save job and update server
        /// </summary>
        wsUpdate = 1,
        /// <summary>
        /// Cancel and do not save job and do not inform server
        /// </summary>
        wsCancel = 0
    }

    /// <summary>
    /// Type of author or typist
    /// </summary>
    public enum AuthorOrTypist
    {
        /// <summary>
        /// typist
        /// </summary>
        wsTypist = 1,
        /// <summary>
        /// author
        /// </summary>
        wsAuthor = 2
    }
}
