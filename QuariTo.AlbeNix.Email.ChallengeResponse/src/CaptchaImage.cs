using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Security.Cryptography;

namespace QuariTo.AlbeNix.Email.ChallengeResponse
{
    /// <summary>
    /// A capture image consists of a picture with random text on it. The text is just random
    /// letters and maybe a line or two put through the picture for good measure. Its primary
    /// purpose is to verify that a human user is doing something like registering with a web 
    /// site or registering for emails updates from a site et cetera. In the latter case the 
    /// way it works is that they put in there email address and name et cetera into a form and
    /// part of that form is a capture image that they must enter into the form in order to
    /// complete their registration.
    /// </summary>
    public class CaptchaImage 
    {
        // private class members
        private string text;
        private int width;
        private int height;
        private string familyName;
        private Bitmap image;
	private Color fontColor;
	private Color foreColor;
	private Color backColor;

        // public class properties
        public string Text 
            {get {return this.text;}} 
        
        public Bitmap Image 
            {get {return this.image;}}

        public int Width
            {get {return this.width;}}

        public int Height 
            {get {return this.height;}}
        
        public string RandomString
            {get{return this.text;}}

		/// <summary>
		/// Random drives only the warp and the noise. The text itself comes from
		/// RNGCryptoServiceProvider.
		/// </summary>
		private Random random = new Random();

        #region CONSTRUCTORS
        /// <summary>
        /// Create a new instance of the CaptchaImage class
        /// </summary>
        /// <param name="s">Text to be put into image</param>
        /// <param name="width">Width of image in pixels</param>
        /// <param name="height">Height of image in pixels</param>
        public CaptchaImage(string s, int width, int height, string familyName, Color fontColor, Color foreColor, Color backColor) 
		{
            this.text = s;
			this.fontColor = fontColor;
			this.foreColor = foreColor;
			this.backColor = backColor;
            // Throws ArgumentOutOfRangeException for a zero or negative size, before any drawing.
            this.SetDimensions(width, height);
            this.SetFamilyName(familyName);
            this.GenerateImage();
        }
        /// <summary>
        /// Create a new instance of the CaptchaImage class
        /// </summary>
        /// <param name="textlength">Length of the random text to be put into image</param>
        /// <param name="width">Width of image in pixels</param>
        /// <param name="height">Height of image in pixels</param>
        public CaptchaImage(int textlength, int width, int height, string familyName, Color fontColor, Color foreColor, Color backColor) 
		{
            this.text = RandomCaptchaString(textlength);
			this.fontColor = fontColor;
			this.foreColor = foreColor;
			this.backColor = backColor;
            this.SetDimensions(width, height);
            this.SetFamilyName(familyName);
            this.GenerateImage();
        }
        // destructor
        ~CaptchaImage() 
        {
            // The finalizer passes false, so only Dispose() releases the bitmap.
            Dispose(false);
        }	
        #endregion
        #region PUBLIC METHODS
        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the
        /// <code>CaptchaImage</code> is reclaimed by garbage collection.
        /// </summary>
        public void Dispose() 
        {
            GC.SuppressFinalize(this);
            this.Dispose(true);
        }
        /// <summary>
        /// Both constructors always set the image, so disposing never meets a null bitmap.
        /// </summary>
        protected virtual void Dispose(bool disposing) 
        {
            if (disposing) 
            {
                // Release managed resources here
                this.image.Dispose();
            }
        }
        #endregion
        #region PRIVATE METHODS
        /// <summary>
        /// Sets the image width and height.
        /// </summary>
        /// <param name="width">The width of the CAPTCHA image.</param>
        /// <param name="height">The height of the CAPTCHA image.</param>
        private void SetDimensions(int width, int height) 
        {
            // Check the width and height.
            if (width <= 0) 
                throw new ArgumentOutOfRangeException("width", width, "Argument out of range, must be greater than zero.");
            if (height <= 0)
                throw new ArgumentOutOfRangeException("height", height, "Argument out of range, must be greater than zero.");
            this.width = width;
            this.height = height;
        }        
        /// <summary>
        /// Sets the font used for the CAPTCHA text.
        /// </summary>
        /// <param name="familyName">The font family name.</param>
        private void SetFamilyName(string familyName) 
        {
            // Set the font family name.
            try 
            {
                this.familyName = familyName;
                // Building a throwaway 12pt font probes the family name. If the constructor
                // throws, the generic serif family is used instead.
                Font font = new Font(this.familyName, 12F);
                font.Dispose();
            }
            catch 
            {
                // If the font family doesn't exist, fall back to the generic serif font.
                this.familyName = System.Drawing.FontFamily.GenericSerif.Name;
            }
        }
        /// <summary>
        /// Creates the bitmap image.
        /// </summary>
        private void GenerateImage() 
		{
            // Create a new 32-bit bitmap image.
            Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
			
			// Create a graphics object for drawing.
			Graphics g = Graphics.FromImage(bitmap);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle rect = new Rectangle(0, 0, width, height);

			Brush brush = Brushes.White;		
			g.FillRectangle(brush, rect);

            SizeF size;
            // Starts one point above the image height and steps down one point at a time until the
            // measured width fits. Only the width is checked. For 250x125 the first try is 125pt.
            float fontSize = rect.Height + 1;
            Font font;
            // adjust the font size until the text fits within the image
            do 
	        {
                fontSize--;
                font = new Font(this.familyName, fontSize, FontStyle.Bold);
                size = g.MeasureString(this.text, font);
            } while (size.Width > rect.Width);

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;

            // Create a path using the text and warp it slightly.
            GraphicsPath path = new GraphicsPath();
            // The text is centred in the rectangle both ways before the warp.
            path.AddString(this.text, font.FontFamily, (int) font.Style, font.Size, rect, format);
   	        // Each corner of the text rectangle is pulled inward by a random amount up to a third
   	        // of the side. At width 250 a corner moves 0 to 83 pixels across.
   	        float v = 3F;
	        PointF[] points = 
	            {
		            new PointF(random.Next(rect.Width) / v, random.Next(rect.Height) / v),
		            new PointF(rect.Width - random.Next(rect.Width) / v, random.Next(rect.Height) / v),
		            new PointF(random.Next(rect.Width) / v, rect.Height - random.Next(rect.Height) / v),
		            new PointF(rect.Width - random.Next(rect.Width) / v, rect.Height - random.Next(rect.Height) / v)
	            };
   	        Matrix matrix = new Matrix();
            matrix.Translate(0F, 0F);
            // The perspective warp maps the rectangle onto those four points. The untouched matrix
            // adds no other movement.
            // Mono's libgdiplus does not implement Warp and leaves the path without its text; the
            // text is drawn unwarped there.
            GraphicsPath warped = (GraphicsPath)path.Clone();
            warped.Warp(points, rect, matrix, WarpMode.Perspective, 0F);
            if (warped.PointCount >= path.PointCount)
                path = warped;

            // Draw the text.
            HatchBrush hatchBrush = new HatchBrush(HatchStyle.Wave, fontColor, backColor);
            // The text is filled with a wave hatch of fontColor on backColor.
            g.FillPath(hatchBrush, path);

            
			// Add some random noise.
			float m = Math.Max(rect.Width, rect.Height);
			// Draws one dot per 100 pixels of area. A 250x125 image gets 312 dots, each 0 to 4
			// pixels wide, since m / 50 is 5.
			for (int i = 0; i < (int) (rect.Width * rect.Height / 100F); i++) 
			{
				int x = random.Next(rect.Width);
				int y = random.Next(rect.Height);
				int w = random.Next((int) (m / 50F));
				int h = random.Next((int) (m / 50F));
				g.FillEllipse(hatchBrush, x, y, w, h);
			}

			// Add some random noise.
		
			m = Math.Max(rect.Width, rect.Height);
			// Draws the same count of short lines. Each ends 0 to 14 pixels right of and below its
			// start, and any part past the edge is clipped.
			for (int i = 0; i < (int) (rect.Width * rect.Height / 100F); i++) 
			{
				int x1 = random.Next(rect.Width);
				int y1 = random.Next(rect.Height);
				int x2 = x1 + random.Next(15);
				int y2 = y1 + random.Next(15);
				g.DrawLine(new Pen(hatchBrush, 1), x1, y1, x2, y2);
			}


            // Clean up.
            font.Dispose();
            hatchBrush.Dispose();
            g.Dispose();
            // Set the image.
            this.image = bitmap;
        }
        #endregion
        #region STATIC METHODS
        /// <summary>
        /// Returns a random captcha string
        /// </summary>
        /// <param name="len">Length of captcha string you want returned</param>
        /// <returns>string captcha</returns>
        public static string RandomCaptchaString(int len) 
        {
			// Each position is a digit or a letter, with equal odds.
			using (RandomNumberGenerator rand = new RNGCryptoServiceProvider())
			{
            System.Text.StringBuilder builder = new System.Text.StringBuilder(len);
            for (int i=0; i<len; i++) 
            {
                if (NextRandom(rand, 2) == 0) 
                {
                    // Digits run from 2 to 9. A 0 or 1 is drawn again, since they look like O and
                    // I.
                    char nextchar = Convert.ToChar(NextRandom(rand, 10) + 48);
                    while (nextchar == '0' || nextchar == '1') 
                    {
                        nextchar = Convert.ToChar(NextRandom(rand, 10) + 48);
                    }
                    builder.Append(nextchar);
                }
                else 
                {
                    // NextRandom(rand, 25) gives 0 to 24, so letters run from 'A' to 'Y'. An 'O'
                    // or 'I' is drawn again.
                    char nextchar = Convert.ToChar(NextRandom(rand, 25)+65);
                    while (nextchar == 'O' || nextchar == 'I') 
                    {
                        nextchar = Convert.ToChar(NextRandom(rand, 25)+65);
                    }
                    builder.Append(nextchar);
                }
            }
            return builder.ToString();
			}
        }

        /// <summary>
        /// Returns a cryptographically random number from 0 up to, but not including, maxValue
        /// </summary>
        private static int NextRandom(RandomNumberGenerator rand, int maxValue)
        {
            // maxValue must be positive, since zero throws DivideByZeroException. Four random
            // bytes are read as an unsigned value and reduced by modulo.
            byte[] bytes = new byte[4];
            rand.GetBytes(bytes);
            return (int)(BitConverter.ToUInt32(bytes, 0) % (uint)maxValue);
        }
        #endregion
    }
}
