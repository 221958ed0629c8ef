/*
 * Keeps one colour in two forms and keeps them in step: bytes R, G and B, and doubles Hue in
 * degrees with Saturation and Value from 0 to 1. When a change to one form is reported through
 * OnPropertyChanged, the other form is recomputed with ToHsv or ToRgb. Each conversion sets
 * m_isChanging while it writes its results, so those writes still notify bindings but do not start
 * the opposite conversion. The default constructor gives white.
 */
#region Using Directives

using System;
using Zalvazo.WPF_ControlLib.MVVM;

#endregion

namespace RAT6.ViewModels
{
    //Provides an object model for a colour that allows binding from either a RGB or HSV perspective
    public class ColourViewModel : ViewModelBase
    {
        #region Public methods

        public ColourViewModel()
            : this(255,255,255)
        {
        }

        public ColourViewModel(byte r, byte g, byte b)
        {
            R = r;
            G = g;
            B = b;
        }

        #endregion

        #region Public Properties

        public byte R
        {
            get { return s_r; }
            set { Set("R", ref s_r, value); }
        }

        public byte G
        {
            get { return s_g; }
            set { Set("G", ref s_g, value); }
        }

        public byte B
        {
            get { return s_b; }
            set { Set("B", ref s_b, value); }
        }


        public double Hue
        {
            get { return m_hue; }
            set { Set("Hue", ref m_hue, value); }
        }

        
        public double Saturation
        {
            get { return m_saturation; }
            set { Set("Saturation", ref m_saturation, value); }
        }

        
        public double Value
        {
            get { return m_value; }
            set { Set("Value", ref m_value, value); }
        }

        #endregion

        /// <summary>
        /// The base notification runs first, so bindings hear the change even while a conversion is
        /// writing. For example, setting R to 0 on white gives Hue 180, Saturation 1 and Value 1.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            if (m_isChanging) 
                return;

            if ((propertyName == "R") || (propertyName == "G") || (propertyName == "B"))
            {
                ToHsv();
            }
            else if ((propertyName == "Hue") || (propertyName == "Saturation") || (propertyName == "Value"))
            {
                ToRgb();
            }
        }

        #region Conversion code

        // from http://en.wikipedia.org/wiki/Hue
        // from http://en.wikipedia.org/wiki/HSV_color_space
        // from http://www.easyrgb.com/index.php?X=MATH&H=02#text2
        
        private static int Clamp(int i)
        {
            // A byte cast of an out-of-range int would wrap, so scaled channels are held to 0..255
            // first.
            if (i < 0) return 0;
            if (i > 255) return 255;

            return i;
        }
        
        private void ToHsv()
        {
            m_isChanging = true;
            double hue;
            double saturation;

            float r = R;
            float g = G;
            float b = B;

            r /= 255;
            g /= 255;
            b /= 255;

            float max = Math.Max(Math.Max(r, g), b);
            float min = Math.Min(Math.Min(r, g), b);

            // c is the chroma. Zero means a grey, whose hue is undefined and is set to 0.
            float c = max - min;

            if (c == 0)
            {
                hue = 0;
            }
            else if (max == r)
            {
                // With red largest, (g - b) / c lies in -1..1, and % keeps the sign. For example,
                // R 255, G 0, B 128 gives about -0.50, which is -30 degrees and becomes about 330
                // below.
                hue = ((g - b) / c) % 6;
            }
            else if (max == g)
            {
                hue = ((b - r) / c) + 2;
            }
            else
            {
                hue = ((r - g) / c) + 4;
            }

            hue *= 60;
            if (hue < 0)
            {
                hue += 360;
            }

            double value = max;

            // Black has Value 0, so saturation is set to 0 instead of dividing by zero.
            if (value == 0)
            {
                saturation = 0;
            }
            else
            {
                saturation = c / value;
            }

            Hue = hue;
            Saturation = saturation;
            Value = value;

            m_isChanging = false;
        }

        private void ToRgb()
        {
            m_isChanging = true;
            // Hue is wrapped into 0 up to 360 before the sector is found, so 370 becomes 10 and
            // -30 becomes 330.
            double hue = Hue;
            while(hue < 0)
            {
                hue += 360;
            }
            while(hue >= 360)
            {
                hue -= 360;
            }

            double tempR;
            double tempG;
            double tempB;

            // Value 0 is black whatever the hue. Saturation 0 is a grey with every channel equal
            // to Value.
            if (Value <= 0)
            {
                tempR = tempG = tempB = 0;
            }
            else if (Saturation <= 0)
            {
                tempR = tempG = tempB = Value;
            }
            else
            {
                // Each 60-degree sector decides which channel takes Value and which takes p, q or
                // t. For example, hue 90, saturation 1 and value 1 give sector 1 and fraction 0.5,
                // so p is 0 and q is 0.5. That gives R 0.5, G 1 and B 0.
                double sector = hue / 60;
                int sectorNumber = (int)Math.Floor(sector);
                double fractionalPart = sector - sectorNumber;

                double p = Value * (1 - Saturation);
                double q = Value * (1 - Saturation * fractionalPart);
                double t = Value * (1 - Saturation * (1 - fractionalPart));

                switch (sectorNumber)
                {
                    case 0:
                        tempR = Value;
                        tempG = t;
                        tempB = p;
                        break;

                    case 1:
                        tempR = q;
                        tempG = Value;
                        tempB = p;
                        break;

                    case 2:
                        tempR = p;
                        tempG = Value;
                        tempB = t;
                        break;

                    case 3:
                        tempR = p;
                        tempG = q;
                        tempB = Value;
                        break;

                    case 4:
                        tempR = t;
                        tempG = p;
                        tempB = Value;
                        break;

                    case 5:
                        tempR = Value;
                        tempG = p;
                        tempB = q;
                        break;

                    case 6:
                        tempR = Value;
                        tempG = t;
                        tempB = p;
                        break;

                    case -1:
                        tempR = Value;
                        tempG = p;
                        tempB = q;
                        break;

                    default:
                        tempR = tempG = tempB = Value;
                        break;
                }
            }

            // The int cast truncates, so 0.5 * 255 = 127.5 is stored as 127, not 128.
            R = (byte)Clamp((int)(tempR * 255));
            G = (byte)Clamp((int)(tempG * 255));
            B = (byte)Clamp((int)(tempB * 255));
            m_isChanging = false;
        }

        #endregion

        #region Data Members

        byte s_r;
        byte s_g;
        byte s_b;
        double m_hue;
        double m_saturation;
        double m_value;
        /// <summary>
        /// True only while ToHsv or ToRgb is writing results. OnPropertyChanged reads it to stop
        /// the conversions from calling each other.
        /// </summary>
        bool m_isChanging;        

        #endregion
    }
}
