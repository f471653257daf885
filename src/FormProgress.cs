/*
 * Shows a small tool window with one status line that closes itself after a countdown, one timer
 * tick per second. Each WriteStatus resets the countdown, so a window kept busy with messages
 * stays open, and resizes the window to fit the text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CPPBookMark {
    public partial class FormProgress : Form {
        private const int LIVE_TIME = 5; //seconds
        private int disposeFormTimer;
        public FormProgress() {
            InitializeComponent();
        }
        public FormProgress( string sTitle ) {
            InitializeComponent();
            this.Text = sTitle;
        }
        protected override void OnLoad( EventArgs e ) {
            try {
                base.OnLoad( e );
                disposeFormTimer = LIVE_TIME;
                Timer t = new Timer();
                t.Interval = 1000;
                t.Enabled = true;
                t.Start();
                t.Tick += new EventHandler( timer_tick );
            } catch {
            }
        }
        private void timer_tick( object sender, EventArgs e ) {
            disposeFormTimer--;
            if ( disposeFormTimer <= 0 ) {
                ( (Timer)sender ).Dispose();
                this.Close();
            }
        }
        //---------------- 
        public void WriteStatus( string s, int secs ) {
            // The count restarts from secs, so for example 3 closes the window about three ticks
            // after the last message.
            disposeFormTimer = secs;
            AdjustHeight( s );
            label.Text = s;
            Application.DoEvents();
        }
        public void WriteStatus( string s ) {
            WriteStatus( s, LIVE_TIME );
        }
        public void SetColor( Color color ) {
            this.BackColor = color;
        }
        public void AdjustHeight( string s ) {
            // Width only grows, while height follows the wrapped text plus 6: at width 292, a text
            // measuring 180 by 26 gives a client size of 292 by 32.
            Size sz = TextRenderer.MeasureText( s, label.Font, this.ClientSize, TextFormatFlags.WordBreak );
            this.ClientSize = new Size( this.ClientSize.Width > sz.Width
              ? this.ClientSize.Width
              : sz.Width, sz.Height + 6 );
        }
    }
}
