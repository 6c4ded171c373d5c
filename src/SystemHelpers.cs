/*
 * Groups private helpers under one internal static class: a kernel32 MoveFileEx import, an RC4
 * key-scheduling state, a parser for comma-separated tag lines, an ordinal-keyed assembly cache,
 * and two storage types. The nested types are private to SystemHelpers and nothing here links
 * them; each stands alone.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

internal static class SystemHelpers
{
    private static int counter;

    #region WINDOWS API

    /// <summary>
    /// No CharSet is given, so strings use the default ANSI marshalling; the result is returned as
    /// a bool.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "MoveFileEx")]
    private static extern bool MoveFileEx(string existingFileName, string newFileName, int flags);

    #endregion // WINDOWS API

    /// <summary>
    /// Builds the RC4 permutation from a key. An empty key makes index % keyLength divide by zero
    /// and throw.
    /// </summary>
    private sealed class Rc4State
    {
        private int index;
        private int swapIndex;
        private byte[] state = new byte[256];

        public Rc4State(byte[] key)
        {
            int keyLength = key.Length;

            // The first pass fills state with the identity permutation 0..255.
            index = 0;
            while (index < 256)
            {
                state[index] = (byte) index;
                index++;
            }

            index = swapIndex = 0;
            while (index < 256)
            {
                // Addition binds tighter than &, so the whole sum is masked to 0..255: with
                // swapIndex 250, key byte 10 and state 3, 263 & 255 gives 7. The key repeats
                // cyclically, so a 5-byte key supplies key[2] at index 7.
                swapIndex = swapIndex + key[index % keyLength] + state[index] & 255;

                (state[index], state[swapIndex]) = (state[swapIndex], state[index]);

                index++;
            }
        }
    }

    private struct ParsedTagInfo
    {
        public Version version;
        public bool hasVersion;
        public string otherTag;
        public string channelName;
        public bool hasChannel;
        public string sourceName;
        public bool hasSource;

        /// <summary>
        /// Splits on commas and trims each part, matching the three prefixes case-insensitively;
        /// every prefix is six characters, hence tag[6..]. A later repeat of a prefix overwrites
        /// the earlier value.
        /// </summary>
        public ParsedTagInfo(string line) : this()
        {
            // The chained this() zeroes every field first, so the names stay null and the
            // has-flags false when their tags are absent.
            this.version = new Version();
            this.otherTag = string.Empty;

            string[] parts = line.Split(',');
            foreach (string part in parts)
            {
                string tag = part.Trim();
                if (tag.StartsWith("aaver=", StringComparison.OrdinalIgnoreCase))
                {
                    // new Version throws on text it cannot parse, including a single number such
                    // as "aaver=1", which lacks a minor part.
                    this.version = new Version(tag[6..]);
                    this.hasVersion = true;
                }
                else if (tag.StartsWith("ahash=", StringComparison.OrdinalIgnoreCase))
                {
                    this.channelName = tag[6..];
                    // The literal "null", in any case, becomes a null reference while hasChannel
                    // still becomes true, which tells "given as null" apart from "absent".
                    if (this.channelName.Equals("null", StringComparison.OrdinalIgnoreCase))
                    {
                        this.channelName = null;
                    }

                    this.hasChannel = true;
                }
                else if (tag.StartsWith("acurt=", StringComparison.OrdinalIgnoreCase))
                {
                    this.sourceName = tag[6..];
                    if (this.sourceName.Equals("null", StringComparison.OrdinalIgnoreCase))
                    {
                        this.sourceName = null;
                    }

                    this.hasSource = true;
                }
                else
                {
                    // Each unrecognised part replaces the previous one: "aaver=1.2, foo, bar"
                    // leaves "bar". A trailing comma leaves an empty string.
                    this.otherTag = tag;
                }
            }
        }
    }

    private static class AssemblyCache
    {
        /// <summary>
        /// Keys compare ordinally and case-sensitively; the one dictionary is shared by all
        /// callers.
        /// </summary>
        internal static readonly Dictionary<string, System.Reflection.Assembly> loadedAssemblies = new (StringComparer.Ordinal);
    }

    private static class Storage
    {
        /// <summary>
        /// A plain field bag: strings start null and flags false.
        /// </summary>
        internal sealed class ScanOptionsRecord
        {
            public string rootPath;

            private string reservedPath;

            public string title;

            public string description;

            public bool isEnabled;

            public bool isHidden;

            public bool isReadOnly;

            public bool isSystem;

            public bool isRecursive;

            public bool isSelected;

            public string category;

            private string reservedCategory;
        }

        internal struct LockedFileHandle
        {
            private readonly string path;
            private FileStream stream;

            /// <summary>
            /// The chained this() zeroes the struct; only path is set, and stream stays null.
            /// </summary>
            public LockedFileHandle(string path) : this()
            {
                this.path = path;
            }
        }
    }
}
