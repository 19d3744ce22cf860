namespace DalnoVex.sytavoObjects
{
    public partial class sytavoModels
    {
        #region Default model

        /// <summary>
        /// The default model when no anchor model matches: an M10 x 50 mm fixing as a closed
        /// 10 x 10 x 50 mm box, in OBJ text.
        /// </summary>
        public static string GetTFixx_M10x50()
        {
            return "v 0 0 0\nv 10 0 0\nv 0 10 0\nv 10 10 0\nv 0 0 50\nv 10 0 50\nv 0 10 50\nv 10 10 50\n" +
                   "f 1 3 4 2\nf 5 6 8 7\nf 1 2 6 5\nf 3 7 8 4\nf 1 5 7 3\nf 2 4 8 6\n";
        }

        #endregion
    }
}
