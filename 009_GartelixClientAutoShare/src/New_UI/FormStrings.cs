namespace Gartelix.Client.AutoShare.New_UI
{
    /// <summary>
    /// The pictures the new-UI prototype names under its own namespace: the client's own
    /// (Gartelix.Client.AutoShare.FormStrings), which the prototype shares.
    /// </summary>
    internal class FormStrings
    {
        internal static System.Drawing.Bitmap ResumeSync_Image { get { return AutoShare.FormStrings.ResumeSync_Image; } }
        internal static System.Drawing.Bitmap actions { get { return AutoShare.FormStrings.actions; } }
        internal static System.Drawing.Bitmap console_left { get { return AutoShare.FormStrings.console_left; } }
        internal static System.Drawing.Bitmap create_a_circle_16x16 { get { return AutoShare.FormStrings.create_a_circle_16x16; } }
        internal static System.Drawing.Bitmap cs_anyone_anyone64x64 { get { return AutoShare.FormStrings.cs_anyone_anyone64x64; } }
        internal static System.Drawing.Bitmap join_a_circle_16x16 { get { return AutoShare.FormStrings.join_a_circle_16x16; } }
        internal static System.Drawing.Bitmap settings_icon { get { return AutoShare.FormStrings.settings_icon; } }
        internal static System.Drawing.Bitmap share_logo { get { return AutoShare.FormStrings.share_logo; } }
    }
}
