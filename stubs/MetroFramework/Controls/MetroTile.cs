// Stand-in for MetroFramework.Controls.MetroTile: a plain Button that shows the tile image.
using System.Drawing;
using System.Windows.Forms;

namespace MetroFramework.Controls
{
    public class MetroTile : Button
    {
        private Image tileImage;
        private bool useTileImage;

        public Control ActiveControl { get; set; }

        public bool UseSelectable { get; set; }

        public Image TileImage
        {
            get { return tileImage; }
            set
            {
                tileImage = value;
                // The image is shown as the plain Button's image, not painted as a Metro tile, and
                // either setter order gives the same result.
                Image = useTileImage ? tileImage : null;
            }
        }

        public bool UseTileImage
        {
            get { return useTileImage; }
            set
            {
                useTileImage = value;
                Image = useTileImage ? tileImage : null;
            }
        }

        public ContentAlignment TileImageAlign
        {
            get { return ImageAlign; }
            set { ImageAlign = value; }
        }
    }
}
