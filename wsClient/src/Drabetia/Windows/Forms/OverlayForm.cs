/*
 * Dims a control with a semi-transparent tint and leaves holes where highlighted controls are. It
 * does so with a borderless, topmost layered window that takes no activation and is kept aligned
 * with the owner's screen rectangle. The image is rendered into a bitmap and handed to
 * UpdateLayeredWindow by SetBits, while OnPaint and OnPaintBackground draw nothing. Events of the
 * parent form move and resize the overlay, show it on activation, hide it on deactivation and tear
 * it down when either form closes or is disposed. Callers set the holes with ResetControls and
 * HighlightControl, then call OnPaintOverlay.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Windows.Forms
{
    public class OverlayForm : System.Windows.Forms.Form
    {
        private Control owner = null;
        /// <summary>
        /// 0 while no repaint runs, 1 while OnPaintOverlay is drawing; a call that arrives
        /// meanwhile is dropped, not queued.
        /// </summary>
        private int lck = 0;
        private const int WS_EX_NOACTIVATE = 0x8000000;

        /// <summary>
        /// The form that contains owner; set to null once OverlayForm_Disposed has removed its
        /// handlers from it.
        /// </summary>
        private System.Windows.Forms.Form parentForm = null;

        /// <summary>Set where the system has no layered windows (Mono): the overlay then stays hidden.</summary>
        private bool cannotDraw = false;

        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                //parameters documented here: http://msdn.microsoft.com/library/default.asp?url=/library/en-us/winui/winui/windowsuserinterface/windowing/windows/windowreference/windowstyles/aboutwindowstyles.asp

                CreateParams p = base.CreateParams;
                // Keeps the overlay from taking activation or mouse input, and makes its pixels
                // come only from UpdateLayeredWindow.
                p.ExStyle |= WS_EX_NOACTIVATE | 0x80000 | 0x20; //merged together with WS_EX_LAYERED & WS_EX_TRANSPARENT

                return p;
            }
        }

        /// <summary>
        /// Controls whose screen rectangles are cut out of the tint; each entry carries a
        /// LocationChanged handler that triggers a repaint.
        /// </summary>
        private List<Control> highlightControl = new List<Control>();

        /// <summary>
        /// Throws when owner is not yet inside a form, because the overlay follows that form's
        /// events. The window is shown at once at the owner's position.
        /// </summary>
        public OverlayForm(Control owner)
        {
            this.owner = owner;

            this.StartPosition = FormStartPosition.Manual;
            this.ShowInTaskbar = false;
            this.FormBorderStyle = FormBorderStyle.None;

            this.parentForm = owner.FindForm();
            if (this.parentForm == null)
            {
                throw new NullReferenceException("owner.FindForm() failed to return a valid form object");
            }

            this.parentForm.Move += new EventHandler(owner_Move);
            this.parentForm.ResizeEnd += new EventHandler(OverlayForm_ResizeEnd);
            owner.Resize += new EventHandler(owner_Resize);
            // The resize handler is also attached to Load, so the size is corrected once the
            // parent form first appears.
            this.parentForm.Load += new EventHandler(owner_Resize);
            parentForm.Disposed += new EventHandler(OverlayForm_Disposed);
            // The overlay's and the parent's Disposed events both reach one handler, so whichever
            // goes first tears down the link.
            Disposed += new EventHandler(OverlayForm_Disposed);
            this.parentForm.FormClosed += new FormClosedEventHandler(owner_FormClosed);
            this.parentForm.Activated += new EventHandler(OverlayForm_Activated);
            this.parentForm.Deactivate += new EventHandler(OverlayForm_Deactivate);
            this.TopMost = true;

            TrackBounds();

            this.Show();

            SetStyle(ControlStyles.Selectable, false);
        }

        /// <summary>
        /// Handles the Disposed event of both the overlay and its parent form. It detaches from
        /// the parent form whichever raised it, and disposes the overlay along with the parent.
        /// </summary>
        private void OverlayForm_Disposed(object sender, EventArgs e)
        {
            Logger.Debug("Unregistering event handlers from parent form");
            // Each removal has its own try block, so a failure in one still lets the others and
            // the final dispose run.
            try
            {
                //unreg from object
                this.Disposed -= new EventHandler(OverlayForm_Disposed);
            }
            catch (System.Exception ex)
            {
                Logger.Error("Error unregistering event handlers from overlay object: {0}", ex);

            }
            try
            {
                //unreg from owner
                owner.Resize -= new EventHandler(owner_Resize);
            }
            catch (System.Exception ex)
            {
                Logger.Error("Error unregistering event handlers from owner: {0}", ex);
            }

            try
            {
                //unreg from parent form
                Form submitter = this.parentForm;
                submitter.Move -= new EventHandler(owner_Move);
                submitter.ResizeEnd -= new EventHandler(OverlayForm_ResizeEnd);
                submitter.Load -= new EventHandler(owner_Resize);
                submitter.Disposed -= new EventHandler(OverlayForm_Disposed);
                submitter.FormClosed -= new FormClosedEventHandler(owner_FormClosed);
                submitter.Activated -= new EventHandler(OverlayForm_Activated);
                submitter.Deactivate -= new EventHandler(OverlayForm_Deactivate);
            }
            catch (System.Exception ex)
            {
                Logger.Error("Error unregistering event handlers from parent form: {0}", ex);
            }
            finally
            {
                parentForm = null;
                // This check prevents a second Dispose when the overlay's own Disposed event
                // called this handler.
                if (!this.IsDisposed)
                    Dispose();
            }
        }

        private void OverlayForm_ResizeEnd(object sender, EventArgs e)
        {
            this.OnPaintOverlay();
            this.TrackBounds();
        }

        private void OverlayForm_Activated(object sender, EventArgs e)
        {
            // Once SetBits has set cannotDraw, activation no longer shows the window.
            this.Visible = !this.cannotDraw;
        }

        private void OverlayForm_Deactivate(object sender, EventArgs e)
        {
            // Hidden while the parent is inactive, so the topmost overlay doesn't cover other
            // windows.
            Hide();
        }

        private void owner_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Close();
        }

        private void owner_Resize(object sender, System.EventArgs e)
        {
            // Repaints only when TrackBounds reports a size change.
            if (this.TrackBounds())
            {
                this.OnPaintOverlay();
            }
        }

        private void owner_Move(object sender, System.EventArgs e)
        {
            TrackBounds();
        }

        private void highlightControl_LocationChanged(object sender, EventArgs e)
        {
            this.OnPaintOverlay();
        }

        /// <summary>
        /// Aligns the overlay with the owner's client area in screen coordinates and returns true
        /// only when the size changed. For example, with an 859x665 client area at screen
        /// (300,120), Location becomes (300,120); if the window had a different size, it becomes
        /// 859x665 and true is returned.
        /// </summary>
        private bool TrackBounds()
        {
            System.Drawing.Rectangle r = owner.RectangleToScreen(owner.ClientRectangle);
            this.Location = r.Location;
            if (this.Bounds.Size != r.Size)
            {
                this.Size = r.Size;
                return true;
            }

            return false;
        }

        protected override void OnHandleCreated(System.EventArgs e)
        {
            // With these styles WinForms does not paint the window itself, so its look comes only
            // from SetBits.
            InitializeStyles();
            base.OnHandleCreated(e);
        }

        private void InitializeStyles()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.Opaque, true);
            UpdateStyles();
        }

        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
        {
            //don't paint the background
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            //don't paint form
        }

        /// <summary>
        /// Builds a bitmap the size of owner that starts fully transparent. When any control is
        /// highlighted, it fills the client area minus each control's rectangle with BackColor at
        /// alpha 200. With no highlights the bitmap stays transparent and the overlay shows
        /// nothing. For example, one highlighted 100x20 box leaves that rectangle clear while the
        /// rest is tinted.
        /// </summary>
        public virtual void OnPaintOverlay()
        {
            //check to ensure we're paintable
            if (this.IsDisposed || parentForm.IsDisposed || parentForm == null)
            {
                Logger.Debug("An attempt to repaint a disposed object was averted");
                return;
            }

            // A Bitmap with zero width or height can't be created, so a collapsed owner is
            // skipped.
            if (this.owner.Width <= 0 || this.owner.Height <= 0)
            {
                return;
            }

            // Exchange sets the flag and returns its previous value, so only the call that saw 0
            // draws; the flag goes back to 0 at the end.
            if (System.Threading.Interlocked.Exchange(ref this.lck, 1) == 0)
            {
                // create a bitmap
                System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(this.owner.Width, this.owner.Height);
                System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap);

                if (this.highlightControl.Count > 0)
                {
                    System.Drawing.Region region = new System.Drawing.Region(this.ClientRectangle);
                    foreach (Control control in this.highlightControl)
                    {
                        // Converting through screen coordinates lets controls nested anywhere
                        // inside owner map into this form's client space.
                        System.Drawing.Rectangle r = control.RectangleToScreen(control.ClientRectangle);
                        r = this.RectangleToClient(r);
                        region.Exclude(r);
                    }

                    // clear the region (draw the color we want to be transparent)
                    graphics.FillRegion(new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(200, this.BackColor)), region);
                }

                // pass in the bitmap which will drawn onto the overlay
                SetBits(bitmap);

                // clean-up
                graphics.Dispose();
                bitmap.Dispose();

                System.Threading.Interlocked.Exchange(ref this.lck, 0);
            }
        }

        /// <summary>
        /// Pushes a 32-bit ARGB bitmap to the layered window through GDI. The bitmap is selected
        /// into a memory DC compatible with the screen, and UpdateLayeredWindow blends it per pixel
        /// at the form's Left/Top. The finally block restores and releases every GDI handle.
        /// </summary>
        public void SetBits(System.Drawing.Bitmap bitmap)
        {
            if (!System.Drawing.Bitmap.IsCanonicalPixelFormat(bitmap.PixelFormat) || !System.Drawing.Bitmap.IsAlphaPixelFormat(bitmap.PixelFormat))
            {
                throw new ApplicationException("The bitmap must be 32 bits per pixel with an alpha channel.");
            }

            IntPtr oldBits = IntPtr.Zero;
            IntPtr screenDC;
            try
            {
                // A missing GetDC entry point marks the platform as unable to draw. The overlay is
                // hidden, and cannotDraw keeps it hidden.
                screenDC = Win32.GetDC(IntPtr.Zero);
            }
            catch (EntryPointNotFoundException ex)
            {
                Logger.Warning("The overlay cannot be drawn without layered windows; it stays hidden", ex);
                this.cannotDraw = true;
                this.Hide();
                return;
            }
            IntPtr hBitmap = IntPtr.Zero;
            IntPtr memDc = Win32.CreateCompatibleDC(screenDC);

            try
            {
                Win32.Point topLoc = new Win32.Point(Left, Top);
                Win32.Size bitMapSize = new Win32.Size(bitmap.Width, bitmap.Height);
                Win32.BLENDFUNCTION blendFunc;
                blendFunc.BlendOp = Win32.AC_SRC_OVER;
                // A constant alpha of 255 combined with AC_SRC_ALPHA makes each pixel's own alpha
                // alone decide its transparency.
                blendFunc.SourceConstantAlpha = 255;
                blendFunc.AlphaFormat = Win32.AC_SRC_ALPHA;
                blendFunc.BlendFlags = 0;
                Win32.Point srcLoc = new Win32.Point(0, 0);

                // GetHbitmap creates a new GDI bitmap that must be deleted; the finally block
                // restores the DC and deletes it only if it was created.
                hBitmap = bitmap.GetHbitmap(System.Drawing.Color.FromArgb(0));
                oldBits = Win32.SelectObject(memDc, hBitmap);

                Win32.UpdateLayeredWindow(Handle, screenDC, ref topLoc, ref bitMapSize, memDc, ref srcLoc, 0, ref blendFunc, Win32.ULW_ALPHA);
            }
            finally
            {
                if (hBitmap != IntPtr.Zero)
                {
                    Win32.SelectObject(memDc, oldBits);
                    Win32.DeleteObject(hBitmap);
                }

                Win32.ReleaseDC(IntPtr.Zero, screenDC);
                Win32.DeleteDC(memDc);
            }
        }

        /// <summary>
        /// Adding the same control twice stores it twice with two handlers; ResetControls removes
        /// entries one by one, so handlers and entries stay balanced.
        /// </summary>
        public void HighlightControl(Control highlightControl)
        {
            this.highlightControl.Add(highlightControl);
            highlightControl.LocationChanged += new EventHandler(this.highlightControl_LocationChanged);
        }

        /// <summary>
        /// Each handler is removed before its entry so that removed controls stop triggering
        /// repaints. Nothing is repainted here, so callers follow with OnPaintOverlay.
        /// </summary>
        public void ResetControls()
        {
            while (this.highlightControl.Count > 0)
            {
                this.highlightControl[0].LocationChanged -= new EventHandler(this.highlightControl_LocationChanged);
                this.highlightControl.RemoveAt(0);
            }
        }
    }
}
