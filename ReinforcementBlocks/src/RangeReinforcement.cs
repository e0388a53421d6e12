/*
 * Describes one reinforcement block on a plate: its bar, its range, the rectangle it occupies, the
 * plate size and flags for orientation, count origin and mirroring. Save and Load stream these
 * fields in one fixed binary order and then hand the stream to the bar and the range.
 * PositioningText chooses the label side by comparing the block's centre with the middle of the
 * plate.
 */
using GGraphics;
using System.IO;
namespace ReinforcementBlocks
{    
    public class RangeReinforcement
    {
        public MeshType mt;
        public bool bMirror = false;//зеркальное отображение арматуры
        public rBar rebar;
        public rRange range;        
        public double xDl;//длина пластины в абсолютных координатах
        public double yDl;//высота пластины в абсолютных координатах
        public bool bVert = true;//вертикальное размещение арматурной плиты
        public bool bUp = true;//сеточка считается отсчитываемой сверху, а не снизу        
        public GGraphics.CRectangle rect = new GGraphics.CRectangle();        
        public TextLocation textLocation = TextLocation.Left;

        public RangeReinforcement()
        {
            rebar = new rBar();
            range = new rRange();
            mt=MeshType.XU;
        }
        public int nr { get; set; }
        public double c { get; set; }
        /// <summary>
        /// h and b are stored in rect rather than in fields of their own, so setting them resizes
        /// the rectangle directly.
        /// </summary>
        public double h {
            get => rect.h;
            set { rect.h = value; }
        }
        public double b
        {
            get => rect.b;
            set { rect.b = value; }
        }
        /// <summary>
        /// Load reads the fields back in exactly this order, and enums are written as int, so any
        /// change here must be made in Load too.
        /// </summary>
        public void Save(BinaryWriter writer)
        {
            writer.Write(nr);
            writer.Write((int)mt);
            writer.Write((int)textLocation);
            writer.Write(h);
            writer.Write(b);
            writer.Write(rect.X0);
            writer.Write(rect.Y0);
            writer.Write(c);
            writer.Write(xDl);
            writer.Write(yDl);
            writer.Write(bUp);
            writer.Write(bVert);
            writer.Write(bMirror);
            rebar.Save(writer);
            range.Save(writer);
        }
        /// <summary>
        /// version is only passed on to rebar and range. The fields of this block are read the same
        /// way for every version.
        /// </summary>
        public void Load(BinaryReader reader,double version)
        {
            nr = reader.ReadInt32();
            mt = (MeshType)reader.ReadInt32();
            textLocation = (TextLocation)reader.ReadInt32();
            h = reader.ReadDouble();
            b = reader.ReadDouble();
            rect.X0 = reader.ReadDouble();
            rect.Y0 = reader.ReadDouble();
            c = reader.ReadDouble();
            xDl = reader.ReadDouble();
            yDl = reader.ReadDouble();
            bUp = reader.ReadBoolean();
            bVert = reader.ReadBoolean();
            bMirror = reader.ReadBoolean();
            rebar.Load(reader,version);
            range.Load(reader,version);
        }
        public void PositioningText()
        {
            if (bVert)//Вертикальное положение арматурного блока
            {
                // Example: yDl=10, Y0=2, h=4 gives a centre of 4, which is less than 5, so the
                // label goes Down. A centre exactly at the middle goes Up.
                if (rect.Y0 + 0.5 * h < yDl * 0.5) textLocation = TextLocation.Down;
                else textLocation = TextLocation.Up;
                
            }
            else
            {
                // The same test along x: a block centre left of half of xDl puts the text Left,
                // and otherwise it goes Right.
                if (rect.X0 + 0.5 * b < xDl * 0.5) textLocation = TextLocation.Left;
                else textLocation = TextLocation.Right;
            }
        }
    }
}
