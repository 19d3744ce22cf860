/*
 * Describes one lifting anchor: a type code, a label, three load levels and five integer
 * dimensions, whose numeric defaults match the first KK catalogue row. Two values are computed on
 * every read: the load in kN, using 9.81, and an article number built from type, load and shaft
 * length.
 */
using DalnoVex.Properties;

namespace DalnoVex.sytavoObjects
{
    public class LiftingAnchor
    {
        public string stype { get; set; } = "KK";
        public string Anchor { get; set; } = "Eerst berekenen";
        private string articlenumber = "5110KK013040";

        public static LiftingAnchor Default
        {
            get
            {
                return new LiftingAnchor() { Anchor = "Eerst berekenen", RemoverLoadLevel = 1.3, RecessFormerLoadLevel = 1.3, AnchorLoadLevel = 1.3, ShaftLength = 40, ShaftDiameter = 10, FootDiameter = 25, RecessLength = 60, Depth = 10 };
            }
        }
        public double RemoverLoadLevel { get; set; } = 1.3;
        public double RecessFormerLoadLevel { get; set; } = 1.3;
        public double AnchorLoadLevel { get; set; } = 1.3;

        /// <summary>
        /// Rounded to two decimals, so 1.3 gives 12.75.
        /// </summary>
        public double AnchorLoadLevelInKn { get { return System.Math.Round(AnchorLoadLevel * 9.81, 2); } }
        public int ShaftLength { get; set; } = 40;
        public int ShaftDiameter { get; set; } = 10;
        public int FootDiameter { get; set; } = 25;
        public int RecessLength { get; set; } = 60;
        public int Depth { get; set; } = 10;
        public string ArticleNumber
        {
            get
            {
                string barcode = articlenumber;
                try
                {
                    // The format pads to three digits, so 12.5 becomes "125" and 1.3 becomes
                    // "013". ShaftLength 1000 gives four digits and lengthens the code.
                    string loadCode = (this.AnchorLoadLevel * 10).ToString("000");
                    string shaft = ShaftLength.ToString("000");
                    int cijfer_eerste_4 = 5110;
                    // Any other stype, KK included, keeps 5110, so KK 1.3 with a 40 mm shaft
                    // yields "5110KK013040".
                    if (this.stype == "HL" || this.stype == "HLC")
                        cijfer_eerste_4 = 5160;
                    barcode = string.Format("{0}{1}{2}{3}",
                        cijfer_eerste_4,
                        this.stype,
                        loadCode,
                        shaft);
                }
                catch { }
                return barcode;
            }
            set { articlenumber = value; }
        }

    }
}
