namespace SLauncher.Languages {
    using System;
    
    
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ResText {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ResText() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SLauncher.Properties.ResText", typeof(ResText).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string About {
            get {
                return ResourceManager.GetString("About", resourceCulture);
            }
        }
        
        internal static string Add {
            get {
                return ResourceManager.GetString("Add", resourceCulture);
            }
        }
        
        internal static string AddMusicTab {
            get {
                return ResourceManager.GetString("AddMusicTab", resourceCulture);
            }
        }
        
        internal static string AddNewItem {
            get {
                return ResourceManager.GetString("AddNewItem", resourceCulture);
            }
        }
        
        internal static string AddSeparator {
            get {
                return ResourceManager.GetString("AddSeparator", resourceCulture);
            }
        }
        
        internal static string AddSkins {
            get {
                return ResourceManager.GetString("AddSkins", resourceCulture);
            }
        }
        
        internal static string AddSystemIcons {
            get {
                return ResourceManager.GetString("AddSystemIcons", resourceCulture);
            }
        }
        
        internal static string AddTabIcon {
            get {
                return ResourceManager.GetString("AddTabIcon", resourceCulture);
            }
        }
        
        internal static string Advanced {
            get {
                return ResourceManager.GetString("Advanced", resourceCulture);
            }
        }
        
        internal static string AllFiles {
            get {
                return ResourceManager.GetString("AllFiles", resourceCulture);
            }
        }
        
        internal static string AlwaysOnTop {
            get {
                return ResourceManager.GetString("AlwaysOnTop", resourceCulture);
            }
        }
        
        internal static string Animation {
            get {
                return ResourceManager.GetString("Animation", resourceCulture);
            }
        }
        
        internal static string AnimationStyle {
            get {
                return ResourceManager.GetString("AnimationStyle", resourceCulture);
            }
        }
        
        internal static string App {
            get {
                return ResourceManager.GetString("App", resourceCulture);
            }
        }
        
        internal static string Application {
            get {
                return ResourceManager.GetString("Application", resourceCulture);
            }
        }
        
        internal static string ApplicationFiles {
            get {
                return ResourceManager.GetString("ApplicationFiles", resourceCulture);
            }
        }
        
        internal static string Arguments {
            get {
                return ResourceManager.GetString("Arguments", resourceCulture);
            }
        }
        
        internal static string AssignThisTab {
            get {
                return ResourceManager.GetString("AssignThisTab", resourceCulture);
            }
        }
        
        internal static string AudioPlugin {
            get {
                return ResourceManager.GetString("AudioPlugin", resourceCulture);
            }
        }
        
        internal static string AudioPlugins {
            get {
                return ResourceManager.GetString("AudioPlugins", resourceCulture);
            }
        }
        
        internal static string AvailableImages {
            get {
                return ResourceManager.GetString("AvailableImages", resourceCulture);
            }
        }
        
        internal static string Behavior {
            get {
                return ResourceManager.GetString("Behavior", resourceCulture);
            }
        }
        
        internal static string Bold {
            get {
                return ResourceManager.GetString("Bold", resourceCulture);
            }
        }
        
        internal static string Bottom {
            get {
                return ResourceManager.GetString("Bottom", resourceCulture);
            }
        }
        
        internal static string Browse {
            get {
                return ResourceManager.GetString("Browse", resourceCulture);
            }
        }
        
        internal static string BrowseFolder {
            get {
                return ResourceManager.GetString("BrowseFolder", resourceCulture);
            }
        }
        
        internal static string BrowseImages {
            get {
                return ResourceManager.GetString("BrowseImages", resourceCulture);
            }
        }
        
        internal static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        internal static string CantExecuteApp {
            get {
                return ResourceManager.GetString("CantExecuteApp", resourceCulture);
            }
        }
        
        internal static string CantFindTarget {
            get {
                return ResourceManager.GetString("CantFindTarget", resourceCulture);
            }
        }
        
        internal static string ChangeAutomatic {
            get {
                return ResourceManager.GetString("ChangeAutomatic", resourceCulture);
            }
        }
        
        internal static string ChangeClick {
            get {
                return ResourceManager.GetString("ChangeClick", resourceCulture);
            }
        }
        
        internal static string ChangeDelay {
            get {
                return ResourceManager.GetString("ChangeDelay", resourceCulture);
            }
        }
        
        internal static string ChangeLast {
            get {
                return ResourceManager.GetString("ChangeLast", resourceCulture);
            }
        }
        
        internal static string ChangeTabs {
            get {
                return ResourceManager.GetString("ChangeTabs", resourceCulture);
            }
        }
        
        internal static string CheckForUpdates {
            get {
                return ResourceManager.GetString("CheckForUpdates", resourceCulture);
            }
        }
        
        internal static string Comments {
            get {
                return ResourceManager.GetString("Comments", resourceCulture);
            }
        }
        
        internal static string ConfigOnExe {
            get {
                return ResourceManager.GetString("ConfigOnExe", resourceCulture);
            }
        }
        
        internal static string ConfigurationExportedSuccessfully {
            get {
                return ResourceManager.GetString("ConfigurationExportedSuccessfully", resourceCulture);
            }
        }
        
        internal static string ConfigurationFiles {
            get {
                return ResourceManager.GetString("ConfigurationFiles", resourceCulture);
            }
        }
        
        internal static string Contact {
            get {
                return ResourceManager.GetString("Contact", resourceCulture);
            }
        }
        
        internal static string CopyIcons {
            get {
                return ResourceManager.GetString("CopyIcons", resourceCulture);
            }
        }
        
        internal static string Copyright {
            get {
                return ResourceManager.GetString("Copyright", resourceCulture);
            }
        }
        
        internal static string CopyToAllTabs {
            get {
                return ResourceManager.GetString("CopyToAllTabs", resourceCulture);
            }
        }
        
        internal static string CouldNotOpenConfiguration {
            get {
                return ResourceManager.GetString("CouldNotOpenConfiguration", resourceCulture);
            }
        }
        
        internal static string CouldNotOpenImage {
            get {
                return ResourceManager.GetString("CouldNotOpenImage", resourceCulture);
            }
        }
        
        internal static string Crossfade {
            get {
                return ResourceManager.GetString("Crossfade", resourceCulture);
            }
        }
        
        internal static string CurrentImage {
            get {
                return ResourceManager.GetString("CurrentImage", resourceCulture);
            }
        }
        
        internal static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        internal static string DescriptionPosition {
            get {
                return ResourceManager.GetString("DescriptionPosition", resourceCulture);
            }
        }
        
        internal static string DescriptionsLocation {
            get {
                return ResourceManager.GetString("DescriptionsLocation", resourceCulture);
            }
        }
        
        internal static string DiagonalDown {
            get {
                return ResourceManager.GetString("DiagonalDown", resourceCulture);
            }
        }
        
        internal static string DiagonalUp {
            get {
                return ResourceManager.GetString("DiagonalUp", resourceCulture);
            }
        }
        
        internal static string Disclaimer {
            get {
                return ResourceManager.GetString("Disclaimer", resourceCulture);
            }
        }
        
        internal static string DisclaimerDesc {
            get {
                return ResourceManager.GetString("DisclaimerDesc", resourceCulture);
            }
        }
        
        internal static string DistanceDragging {
            get {
                return ResourceManager.GetString("DistanceDragging", resourceCulture);
            }
        }
        
        internal static string DistanceFromEdge {
            get {
                return ResourceManager.GetString("DistanceFromEdge", resourceCulture);
            }
        }
        
        internal static string DockPosition {
            get {
                return ResourceManager.GetString("DockPosition", resourceCulture);
            }
        }
        
        internal static string DoContinue {
            get {
                return ResourceManager.GetString("DoContinue", resourceCulture);
            }
        }
        
        internal static string DoRemoveItem {
            get {
                return ResourceManager.GetString("DoRemoveItem", resourceCulture);
            }
        }
        
        internal static string DoRemoveSeparator {
            get {
                return ResourceManager.GetString("DoRemoveSeparator", resourceCulture);
            }
        }
        
        internal static string DoRemoveTab {
            get {
                return ResourceManager.GetString("DoRemoveTab", resourceCulture);
            }
        }
        
        internal static string ErrorLoadingSkins {
            get {
                return ResourceManager.GetString("ErrorLoadingSkins", resourceCulture);
            }
        }
        
        internal static string ExecutingApplication {
            get {
                return ResourceManager.GetString("ExecutingApplication", resourceCulture);
            }
        }
        
        internal static string Exit {
            get {
                return ResourceManager.GetString("Exit", resourceCulture);
            }
        }
        
        internal static string Export {
            get {
                return ResourceManager.GetString("Export", resourceCulture);
            }
        }
        
        internal static string FindTarget {
            get {
                return ResourceManager.GetString("FindTarget", resourceCulture);
            }
        }
        
        internal static string Font {
            get {
                return ResourceManager.GetString("Font", resourceCulture);
            }
        }
        
        internal static string Form {
            get {
                return ResourceManager.GetString("Form", resourceCulture);
            }
        }
        
        internal static string Freeware {
            get {
                return ResourceManager.GetString("Freeware", resourceCulture);
            }
        }
        
        internal static string General {
            get {
                return ResourceManager.GetString("General", resourceCulture);
            }
        }
        
        internal static string Hide {
            get {
                return ResourceManager.GetString("Hide", resourceCulture);
            }
        }
        
        internal static string HideAutomatic {
            get {
                return ResourceManager.GetString("HideAutomatic", resourceCulture);
            }
        }
        
        internal static string HideClick {
            get {
                return ResourceManager.GetString("HideClick", resourceCulture);
            }
        }
        
        internal static string HideCompletely {
            get {
                return ResourceManager.GetString("HideCompletely", resourceCulture);
            }
        }
        
        internal static string HideDelay {
            get {
                return ResourceManager.GetString("HideDelay", resourceCulture);
            }
        }
        
        internal static string HideLauncher {
            get {
                return ResourceManager.GetString("HideLauncher", resourceCulture);
            }
        }
        
        internal static string HideSize {
            get {
                return ResourceManager.GetString("HideSize", resourceCulture);
            }
        }
        
        internal static string HighPerformance {
            get {
                return ResourceManager.GetString("HighPerformance", resourceCulture);
            }
        }
        
        internal static string Horizontal {
            get {
                return ResourceManager.GetString("Horizontal", resourceCulture);
            }
        }
        
        internal static string IconAnimation {
            get {
                return ResourceManager.GetString("IconAnimation", resourceCulture);
            }
        }
        
        internal static string IconPlugins {
            get {
                return ResourceManager.GetString("IconPlugins", resourceCulture);
            }
        }
        
        internal static string IconPosition {
            get {
                return ResourceManager.GetString("IconPosition", resourceCulture);
            }
        }
        
        internal static string IconProperties {
            get {
                return ResourceManager.GetString("IconProperties", resourceCulture);
            }
        }
        
        internal static string Icons {
            get {
                return ResourceManager.GetString("Icons", resourceCulture);
            }
        }
        
        internal static string IconsAlignment {
            get {
                return ResourceManager.GetString("IconsAlignment", resourceCulture);
            }
        }
        
        internal static string IconsDescription {
            get {
                return ResourceManager.GetString("IconsDescription", resourceCulture);
            }
        }
        
        internal static string IconsPositioning {
            get {
                return ResourceManager.GetString("IconsPositioning", resourceCulture);
            }
        }
        
        internal static string IconsSize {
            get {
                return ResourceManager.GetString("IconsSize", resourceCulture);
            }
        }
        
        internal static string Image {
            get {
                return ResourceManager.GetString("Image", resourceCulture);
            }
        }
        
        internal static string ImageFiles {
            get {
                return ResourceManager.GetString("ImageFiles", resourceCulture);
            }
        }
        
        internal static string Import {
            get {
                return ResourceManager.GetString("Import", resourceCulture);
            }
        }
        
        internal static string ImportConfiguration {
            get {
                return ResourceManager.GetString("ImportConfiguration", resourceCulture);
            }
        }
        
        internal static string ImportExportConfiguration {
            get {
                return ResourceManager.GetString("ImportExportConfiguration", resourceCulture);
            }
        }
        
        internal static string InnerColor {
            get {
                return ResourceManager.GetString("InnerColor", resourceCulture);
            }
        }
        
        internal static string Internet {
            get {
                return ResourceManager.GetString("Internet", resourceCulture);
            }
        }
        
        internal static string InvalidConfiguration {
            get {
                return ResourceManager.GetString("InvalidConfiguration", resourceCulture);
            }
        }
        
        internal static string InvalidImageFormat {
            get {
                return ResourceManager.GetString("InvalidImageFormat", resourceCulture);
            }
        }
        
        internal static string Italic {
            get {
                return ResourceManager.GetString("Italic", resourceCulture);
            }
        }
        
        internal static string Key {
            get {
                return ResourceManager.GetString("Key", resourceCulture);
            }
        }
        
        internal static string Language {
            get {
                return ResourceManager.GetString("Language", resourceCulture);
            }
        }
        
        internal static string Licence {
            get {
                return ResourceManager.GetString("Licence", resourceCulture);
            }
        }
        
        internal static string LockForm {
            get {
                return ResourceManager.GetString("LockForm", resourceCulture);
            }
        }
        
        internal static string LockIcons {
            get {
                return ResourceManager.GetString("LockIcons", resourceCulture);
            }
        }
        
        internal static string LockTabs {
            get {
                return ResourceManager.GetString("LockTabs", resourceCulture);
            }
        }
        
        internal static string Max {
            get {
                return ResourceManager.GetString("Max", resourceCulture);
            }
        }
        
        internal static string Min {
            get {
                return ResourceManager.GetString("Min", resourceCulture);
            }
        }
        
        internal static string Next {
            get {
                return ResourceManager.GetString("Next", resourceCulture);
            }
        }
        
        internal static string Normal {
            get {
                return ResourceManager.GetString("Normal", resourceCulture);
            }
        }
        
        internal static string NowPlaying {
            get {
                return ResourceManager.GetString("NowPlaying", resourceCulture);
            }
        }
        
        internal static string Ok {
            get {
                return ResourceManager.GetString("Ok", resourceCulture);
            }
        }
        
        internal static string OnTopFullscreen {
            get {
                return ResourceManager.GetString("OnTopFullscreen", resourceCulture);
            }
        }
        
        internal static string Opacity {
            get {
                return ResourceManager.GetString("Opacity", resourceCulture);
            }
        }
        
        internal static string OpenAutomatic {
            get {
                return ResourceManager.GetString("OpenAutomatic", resourceCulture);
            }
        }
        
        internal static string OpenClick {
            get {
                return ResourceManager.GetString("OpenClick", resourceCulture);
            }
        }
        
        internal static string OpenDelay {
            get {
                return ResourceManager.GetString("OpenDelay", resourceCulture);
            }
        }
        
        internal static string OpenLauncher {
            get {
                return ResourceManager.GetString("OpenLauncher", resourceCulture);
            }
        }
        
        internal static string OpenUnderTabs {
            get {
                return ResourceManager.GetString("OpenUnderTabs", resourceCulture);
            }
        }
        
        internal static string Options {
            get {
                return ResourceManager.GetString("Options", resourceCulture);
            }
        }
        
        internal static string Orientation {
            get {
                return ResourceManager.GetString("Orientation", resourceCulture);
            }
        }
        
        internal static string OuterColor {
            get {
                return ResourceManager.GetString("OuterColor", resourceCulture);
            }
        }
        
        internal static string Pause {
            get {
                return ResourceManager.GetString("Pause", resourceCulture);
            }
        }
        
        internal static string PlayAnimations {
            get {
                return ResourceManager.GetString("PlayAnimations", resourceCulture);
            }
        }
        
        internal static string Player {
            get {
                return ResourceManager.GetString("Player", resourceCulture);
            }
        }
        
        internal static string Plugin {
            get {
                return ResourceManager.GetString("Plugin", resourceCulture);
            }
        }
        
        internal static string PluginAdd {
            get {
                return ResourceManager.GetString("PluginAdd", resourceCulture);
            }
        }
        
        internal static string PluginAudio {
            get {
                return ResourceManager.GetString("PluginAudio", resourceCulture);
            }
        }
        
        internal static string PluginFiles {
            get {
                return ResourceManager.GetString("PluginFiles", resourceCulture);
            }
        }
        
        internal static string PluginIcon {
            get {
                return ResourceManager.GetString("PluginIcon", resourceCulture);
            }
        }
        
        internal static string PluginInvalid {
            get {
                return ResourceManager.GetString("PluginInvalid", resourceCulture);
            }
        }
        
        internal static string PluginProperties {
            get {
                return ResourceManager.GetString("PluginProperties", resourceCulture);
            }
        }
        
        internal static string PluginRemove {
            get {
                return ResourceManager.GetString("PluginRemove", resourceCulture);
            }
        }
        
        internal static string PluginRemoveConfirm {
            get {
                return ResourceManager.GetString("PluginRemoveConfirm", resourceCulture);
            }
        }
        
        internal static string Plugins {
            get {
                return ResourceManager.GetString("Plugins", resourceCulture);
            }
        }
        
        internal static string PluginTab {
            get {
                return ResourceManager.GetString("PluginTab", resourceCulture);
            }
        }
        
        internal static string Position {
            get {
                return ResourceManager.GetString("Position", resourceCulture);
            }
        }
        
        internal static string Previous {
            get {
                return ResourceManager.GetString("Previous", resourceCulture);
            }
        }
        
        internal static string Properties {
            get {
                return ResourceManager.GetString("Properties", resourceCulture);
            }
        }
        
        internal static string Publisher {
            get {
                return ResourceManager.GetString("Publisher", resourceCulture);
            }
        }
        
        internal static string QuickSetup {
            get {
                return ResourceManager.GetString("QuickSetup", resourceCulture);
            }
        }
        
        internal static string Random {
            get {
                return ResourceManager.GetString("Random", resourceCulture);
            }
        }
        
        internal static string RefreshPlayList {
            get {
                return ResourceManager.GetString("RefreshPlayList", resourceCulture);
            }
        }
        
        internal static string RefreshRate {
            get {
                return ResourceManager.GetString("RefreshRate", resourceCulture);
            }
        }
        
        internal static string ReleaseDate {
            get {
                return ResourceManager.GetString("ReleaseDate", resourceCulture);
            }
        }
        
        internal static string Remove {
            get {
                return ResourceManager.GetString("Remove", resourceCulture);
            }
        }
        
        internal static string RemoveImages {
            get {
                return ResourceManager.GetString("RemoveImages", resourceCulture);
            }
        }
        
        internal static string RemoveItem {
            get {
                return ResourceManager.GetString("RemoveItem", resourceCulture);
            }
        }
        
        internal static string RemovePlaylist {
            get {
                return ResourceManager.GetString("RemovePlaylist", resourceCulture);
            }
        }
        
        internal static string RemoveTab {
            get {
                return ResourceManager.GetString("RemoveTab", resourceCulture);
            }
        }
        
        internal static string RemovingFromLinkedTab {
            get {
                return ResourceManager.GetString("RemovingFromLinkedTab", resourceCulture);
            }
        }
        
        internal static string Rename {
            get {
                return ResourceManager.GetString("Rename", resourceCulture);
            }
        }
        
        internal static string RenameDesc {
            get {
                return ResourceManager.GetString("RenameDesc", resourceCulture);
            }
        }
        
        internal static string RenameTab {
            get {
                return ResourceManager.GetString("RenameTab", resourceCulture);
            }
        }
        
        internal static string RenameTabDesc {
            get {
                return ResourceManager.GetString("RenameTabDesc", resourceCulture);
            }
        }
        
        internal static string Repeat {
            get {
                return ResourceManager.GetString("Repeat", resourceCulture);
            }
        }
        
        internal static string ResetDefaultConfiguration {
            get {
                return ResourceManager.GetString("ResetDefaultConfiguration", resourceCulture);
            }
        }
        
        internal static string ResetDefaults {
            get {
                return ResourceManager.GetString("ResetDefaults", resourceCulture);
            }
        }
        
        internal static string ResetDefaults1 {
            get {
                return ResourceManager.GetString("ResetDefaults1", resourceCulture);
            }
        }
        
        internal static string RestoreDefaults {
            get {
                return ResourceManager.GetString("RestoreDefaults", resourceCulture);
            }
        }
        
        internal static string SavingConfiguration {
            get {
                return ResourceManager.GetString("SavingConfiguration", resourceCulture);
            }
        }
        
        internal static string SelectApplication {
            get {
                return ResourceManager.GetString("SelectApplication", resourceCulture);
            }
        }
        
        internal static string SelectConfigurationImport {
            get {
                return ResourceManager.GetString("SelectConfigurationImport", resourceCulture);
            }
        }
        
        internal static string SelectImageAdd {
            get {
                return ResourceManager.GetString("SelectImageAdd", resourceCulture);
            }
        }
        
        internal static string Selectlanguage {
            get {
                return ResourceManager.GetString("Selectlanguage", resourceCulture);
            }
        }
        
        internal static string SelectPluginFile {
            get {
                return ResourceManager.GetString("SelectPluginFile", resourceCulture);
            }
        }
        
        internal static string SelectSkinAdd {
            get {
                return ResourceManager.GetString("SelectSkinAdd", resourceCulture);
            }
        }
        
        internal static string SelectTabIconAdd {
            get {
                return ResourceManager.GetString("SelectTabIconAdd", resourceCulture);
            }
        }
        
        internal static string Separator {
            get {
                return ResourceManager.GetString("Separator", resourceCulture);
            }
        }
        
        internal static string Show {
            get {
                return ResourceManager.GetString("Show", resourceCulture);
            }
        }
        
        internal static string ShowAboveIcons {
            get {
                return ResourceManager.GetString("ShowAboveIcons", resourceCulture);
            }
        }
        
        internal static string ShowBelowIcons {
            get {
                return ResourceManager.GetString("ShowBelowIcons", resourceCulture);
            }
        }
        
        internal static string ShowIconDescription {
            get {
                return ResourceManager.GetString("ShowIconDescription", resourceCulture);
            }
        }
        
        internal static string ShowSize {
            get {
                return ResourceManager.GetString("ShowSize", resourceCulture);
            }
        }
        
        internal static string Site {
            get {
                return ResourceManager.GetString("Site", resourceCulture);
            }
        }
        
        internal static string Size {
            get {
                return ResourceManager.GetString("Size", resourceCulture);
            }
        }
        
        internal static string SkinFiles {
            get {
                return ResourceManager.GetString("SkinFiles", resourceCulture);
            }
        }
        
        internal static string Speed {
            get {
                return ResourceManager.GetString("Speed", resourceCulture);
            }
        }
        
        internal static string StartIn {
            get {
                return ResourceManager.GetString("StartIn", resourceCulture);
            }
        }
        
        internal static string StartUp {
            get {
                return ResourceManager.GetString("StartUp", resourceCulture);
            }
        }
        
        internal static string Stop {
            get {
                return ResourceManager.GetString("Stop", resourceCulture);
            }
        }
        
        internal static string TabAnimation {
            get {
                return ResourceManager.GetString("TabAnimation", resourceCulture);
            }
        }
        
        internal static string TabColor {
            get {
                return ResourceManager.GetString("TabColor", resourceCulture);
            }
        }
        
        internal static string TabDescription {
            get {
                return ResourceManager.GetString("TabDescription", resourceCulture);
            }
        }
        
        internal static string TabIcon {
            get {
                return ResourceManager.GetString("TabIcon", resourceCulture);
            }
        }
        
        internal static string TabManagement {
            get {
                return ResourceManager.GetString("TabManagement", resourceCulture);
            }
        }
        
        internal static string TabOptions {
            get {
                return ResourceManager.GetString("TabOptions", resourceCulture);
            }
        }
        
        internal static string TabPlugin {
            get {
                return ResourceManager.GetString("TabPlugin", resourceCulture);
            }
        }
        
        internal static string TabPlugins {
            get {
                return ResourceManager.GetString("TabPlugins", resourceCulture);
            }
        }
        
        internal static string Tabs {
            get {
                return ResourceManager.GetString("Tabs", resourceCulture);
            }
        }
        
        internal static string TabStyle {
            get {
                return ResourceManager.GetString("TabStyle", resourceCulture);
            }
        }
        
        internal static string TabType {
            get {
                return ResourceManager.GetString("TabType", resourceCulture);
            }
        }
        
        internal static string Terms {
            get {
                return ResourceManager.GetString("Terms", resourceCulture);
            }
        }
        
        internal static string Thanks {
            get {
                return ResourceManager.GetString("Thanks", resourceCulture);
            }
        }
        
        internal static string Top {
            get {
                return ResourceManager.GetString("Top", resourceCulture);
            }
        }
        
        internal static string UseLatest {
            get {
                return ResourceManager.GetString("UseLatest", resourceCulture);
            }
        }
        
        internal static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }
        
        internal static string VerticalLeft {
            get {
                return ResourceManager.GetString("VerticalLeft", resourceCulture);
            }
        }
        
        internal static string VerticalRight {
            get {
                return ResourceManager.GetString("VerticalRight", resourceCulture);
            }
        }
        
        internal static string Volume {
            get {
                return ResourceManager.GetString("Volume", resourceCulture);
            }
        }
        
        internal static string VolumeSong {
            get {
                return ResourceManager.GetString("VolumeSong", resourceCulture);
            }
        }
        
        internal static string WarningMemory {
            get {
                return ResourceManager.GetString("WarningMemory", resourceCulture);
            }
        }
        
        internal static string YouCantRemoveAllTabs {
            get {
                return ResourceManager.GetString("YouCantRemoveAllTabs", resourceCulture);
            }
        }
        
        internal static string YouCantRemoveItem {
            get {
                return ResourceManager.GetString("YouCantRemoveItem", resourceCulture);
            }
        }
    }
}
