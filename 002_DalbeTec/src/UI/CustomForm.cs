/*
 * Draws a borderless window's own frame: a gray border, a title strip with the Title text, and a
 * close image at the top right, with panel1 kept in the area below. Painting records the title and
 * close rectangles, which the mouse handlers then use. Pressing in the title strip outside the
 * close image starts a drag that moves the form by the pointer offset. Clicking the close image
 * hides the form.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DalbeTec.UI
{
    public partial class CustomForm : Form
    {
        Bitmap CloseBtnImage = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("DalbeTec.Images.CloseBtn.png"));
        Font _TitleFont = new Font("Arial", 13.0f, FontStyle.Bold, GraphicsUnit.Pixel);
        string _Title = "customForm";
        int TitleHeight = 25;
        int Paddings = 3;

        //关闭窗体按钮的矩形区域
        Rectangle CloseBtnRect = Rectangle.Empty;

        //标题栏矩形区域
        Rectangle TitleRect = Rectangle.Empty;

        Point PtDowm = Point.Empty;
        bool IsCanPan = true;
       public CustomForm()
        {
            InitializeComponent();
            // Double buffering, painting only in WM_PAINT and redrawing on resize let the
            // hand-drawn frame repaint whole without flicker.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);

          
           
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.Clear(BackColor);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            e.Graphics.DrawRectangle(Pens.Gray, 0, 0, Width - 1, Height - 1);

            SizeF sizeTitle = e.Graphics.MeasureString(_Title, _TitleFont);
            e.Graphics.DrawString(_Title, _TitleFont, Brushes.Black, 5, TitleHeight / 2 - sizeTitle.Height / 2);

            TitleRect = new Rectangle(0, 0, Width - 1, TitleHeight);
            e.Graphics.DrawRectangle(Pens.Gray, TitleRect);
            Point ptCloseBtnLocation = new Point(Width - 13, 13);
            // On a 397-wide form, the close square starts at (375, 3) and is 19 pixels a side.
            CloseBtnRect = new Rectangle(ptCloseBtnLocation.X - 9, ptCloseBtnLocation.Y - 10, 19, 19);

            e.Graphics.DrawImage(CloseBtnImage, CloseBtnRect);

        }

        public String Title
        {
            get
            {
                return _Title;
            }
            set
            {
                _Title = value;
                Invalidate();
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The panel fills the client area below the title strip inside a 3-pixel margin; a 397
            // by 418 form gives a 392 by 387 panel at (3, 28).
            panel1.Width = Width - Paddings * 2 + 1;
            panel1.Height = Height - Paddings * 2 - TitleHeight;
            panel1.Left = Paddings;
            panel1.Top = Paddings + TitleHeight;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (TitleRect.Contains(e.Location) && !CloseBtnRect.Contains(e.Location))
            {
                PtDowm = e.Location;
                IsOndragging = true;
            }
        }

        bool IsOndragging = false;
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (IsCanPan && IsOndragging)
            {
                // The form moves by the pointer's travel from the press point; since e stays
                // relative to the moved form, the grab point remains under the cursor.
                Left = Left + (e.X - PtDowm.X);
                Top = Top + (e.Y - PtDowm.Y);
            }
            if (CloseBtnRect.Contains(e.Location))
            {
                Cursor = Cursors.Hand;
            }
            else
            {
                Cursor = Cursors.Default;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            PtDowm = Point.Empty;
            IsOndragging = false;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (CloseBtnRect.Contains(e.Location))
            {
                // Hide keeps the form instance for later reuse instead of closing it.
                this.Hide();
            }


        }
    }
}
