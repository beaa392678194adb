/*
 * Option flags, clamping modes and message severities used by editor value attributes.
 */
using System;
using FluffyUnderware.DevTools.Extensions;
using UnityEngine;

namespace FluffyUnderware.DevTools
{
    public enum AttributeOptionsFlags
    {
        None = 0x00000000,
        Compact = 1<<0,
        Clipboard = 1<<7,
        Zero = 1<<8 ,
        One = 1<<9,
        Negate = 1<<10,

        /// <summary>
        /// Full combines Clipboard, Zero, One and Negate; FullCompact also adds Compact (bit 0).
        /// </summary>
        Full=Clipboard|Zero|One|Negate,
        FullCompact=Full|Compact
    }

    public enum DTValueClamping
    {
        None=0x000,
        Min=0x001,
        Max = 0x002,
        /// <summary>
        /// Range is 0x003, which is Min and Max together.
        /// </summary>
        Range=0x003
    }

    public enum DTMessageType
    {
        None,
        Info,
        Warning,
        Error
    }

    
}
