/*
 * Holds the viewer's user-scoped settings. They are reached through one synchronized shared
 * instance, Default. Each property reads or writes the settings indexer under its own name and
 * casts the stored value to the property's type. The folder and file names have no default value,
 * while the layer flags, the tile-index flag, the tileset number and the map size each declare
 * one.
 */
using System.Configuration;

namespace JA2MapViewer
{
    /// <summary>
    /// The user settings. The folder and file settings have no default: null until set, which the
    /// main form's first-start check looks for.
    /// </summary>
    internal sealed class MapLoader : ApplicationSettingsBase
    {
        /// <summary>
        /// Created once per process and wrapped by Synchronized, so every caller of Default shares
        /// the same thread-safe instance.
        /// </summary>
        static MapLoader defaultInstance = (MapLoader)Synchronized(new MapLoader());

        public static MapLoader Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        public string Ja2SetFileName
        {
            get { return (string)this["Ja2SetFileName"]; }
            set { this["Ja2SetFileName"] = value; }
        }

        [UserScopedSetting]
        public string StiFolderName
        {
            get { return (string)this["StiFolderName"]; }
            set { this["StiFolderName"] = value; }
        }

        [UserScopedSetting]
        public string StiFileName
        {
            get { return (string)this["StiFileName"]; }
            set { this["StiFileName"] = value; }
        }

        [UserScopedSetting]
        public string MapsFolderName
        {
            get { return (string)this["MapsFolderName"]; }
            set { this["MapsFolderName"] = value; }
        }

        /// <summary>
        /// The four layer flags default to True, so a first start shows every layer.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool Layer1
        {
            get { return (bool)this["Layer1"]; }
            set { this["Layer1"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool Layer2
        {
            get { return (bool)this["Layer2"]; }
            set { this["Layer2"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool Layer3
        {
            get { return (bool)this["Layer3"]; }
            set { this["Layer3"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool Layer4
        {
            get { return (bool)this["Layer4"]; }
            set { this["Layer4"] = value; }
        }

        /// <summary>
        /// Defaults to False, so the per-cell text is off until it is turned on.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool TileIndex
        {
            get { return (bool)this["TileIndex"]; }
            set { this["TileIndex"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public byte TileSetNumber
        {
            // The cast unboxes, so the stored value must be a byte. Values set through this
            // property always are.
            get { return (byte)this["TileSetNumber"]; }
            set { this["TileSetNumber"] = value; }
        }

        /// <summary>
        /// The default of 160 equals Map's default WORLD_SIZE.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("160")]
        public uint MapSize
        {
            get { return (uint)this["MapSize"]; }
            set { this["MapSize"] = value; }
        }
    }
}
