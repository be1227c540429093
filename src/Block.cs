/*
 * Represents one cell of a falling piece; blocks link through m_NextBlock into a chain that moves,
 * draws and acts as a unit. Each block keeps a grid position and a pixel location equal to grid
 * position times cell size, and Init, Move and ChainMove update both together. Board's static
 * checks decide whether a cell may be entered. Clone copies the whole chain, and Action runs from
 * the tail back to the head before each subclass applies its own effect to Board.
 */
using System;
using System.Drawing;

namespace Tetris
{
    public abstract class Block : ICloneable
    {
        /// <summary>
        /// Cell width and height in pixels, fixed at construction.
        /// </summary>
        protected int m_nCx;
        protected int m_nCy;

        /// <summary>
        /// Pixel location of the top-left corner; SetChainPosition can shift it without changing
        /// the grid position.
        /// </summary>
        protected int m_nX;
        protected int m_nY;
        /// <summary>
        /// Grid column and row; the shapes start these at negative rows.
        /// </summary>
        protected int m_nPosX;
        protected int m_nPosY;
        public Block(int cx, int cy)
        {
            m_nCx = cx;
            m_nCy = cy;
            m_NextBlock = null;
        }
        public void Init(int posX, int posY, Block nextBlock)
        {
            m_nPosX = posX;
            m_nPosY = posY;
            // For example, posX 5 with a 20-pixel cell gives m_nX 100.
            m_nX = posX * m_nCx;
            m_nY = posY * m_nCy;
            m_NextBlock = nextBlock;
        }

        public void Draw(Graphics g)
        {
            // Width and height are one pixel short of the cell, leaving a gap between neighbouring
            // cells; blocks with no image, such as StrongBlock, are filled blue.
            if (m_Image != null)
                g.DrawImage(m_Image, m_nX, m_nY, m_nCx - 1, m_nCy - 1);
            else 
            {
                using (SolidBrush br = new SolidBrush(Color.Blue))
                    g.FillRectangle(br, m_nX, m_nY, m_nCx - 1, m_nCy - 1);
            }
        }

        /// <summary>
        /// Moves only this block, not its chain, and only when the target cell is inside the board
        /// and empty.
        /// </summary>
        public bool Move(int x, int y)
        {
            if (Board.isInnerPos(m_nPosX + x, m_nPosY + y) && Board.isEmpty(m_nPosX + x, m_nPosY + y))
            {
                m_nPosX += x;
                m_nPosY += y;
                m_nX = m_nPosX * m_nCx;
                m_nY = m_nPosY * m_nCy;
                return true;
            }
            return false;
        }

        public bool ChainMove(int x, int y)
        {
            // Checks this block, then recurses so the tail moves before this block; a failure
            // anywhere returns false with no block moved.
            if (Board.isInnerPos(m_nPosX + x, m_nPosY + y) && Board.isEmpty(m_nPosX + x, m_nPosY + y))
            {
                if (m_NextBlock != null) 
                {
                    if (!m_NextBlock.ChainMove(x, y))
                        return false;
                }
                m_nPosX += x;
                m_nPosY += y;
                m_nX = m_nPosX * m_nCx;
                m_nY = m_nPosY * m_nCy;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds a pixel offset to every block from here to the tail without touching grid
        /// positions, so afterwards the pixel location no longer equals grid position times cell
        /// size.
        /// </summary>
        public void SetChainPosition(int x, int y) 
        {
            if (m_NextBlock != null) 
            {
                m_NextBlock.SetChainPosition(x, y);
            }
            m_nX += x;
            m_nY += y;
        }

        public object Clone() 
        {
            // MemberwiseClone is shallow, so each link is replaced by its own copy to keep the
            // clone's chain separate; the Bitmap is still shared by reference.
            Block cloneBlock = (Block)this.MemberwiseClone();
            Block pCur = cloneBlock;
            while (pCur.m_NextBlock != null) 
            {
                pCur.m_NextBlock = (Block)pCur.m_NextBlock.MemberwiseClone();
                pCur = pCur.m_NextBlock;
            }
            return cloneBlock;
        }

        public Point GetPosition() 
        {
            return new Point(m_nPosX, m_nPosY);
        }

        public Point GetLocation()
        {
            return new Point(m_nX, m_nY);
        }

        public Point GetSize() 
        {
            return new Point(m_nCx, m_nCy);
        }

        public Block GetNextBlock() 
        {
            return m_NextBlock;
        }

        public void SetNextBlock(Block block) 
        {
            m_NextBlock = block;
        }

        /// <summary>
        /// Each subclass here runs the next block's Action first, so effects happen from the tail
        /// to the head.
        /// </summary>
        public abstract void Action();

        protected Block m_NextBlock;
        protected Bitmap m_Image;

    }

    public class NormalBlock : Block 
    {
        public NormalBlock(int cx, int cy) : base(cx, cy) 
        {
            // Loads the image from a relative file path each time a block is constructed.
            m_Image = new Bitmap("NormalBlock.jpg");
        }
        public override void Action()
        {
            if (m_NextBlock != null) 
            {
                m_NextBlock.Action();
            }
        }

    }
    public class StrongBlock : Block 
    {
        /// <summary>
        /// Sets no image, so Draw fills these blocks blue.
        /// </summary>
        public StrongBlock(int cx, int cy) : base(cx, cy) 
        {
        }
        public override void Action()
        {
            if (m_NextBlock != null)
            {
                m_NextBlock.Action();
            }
        }

    }
    public class LineDestroyer : Block
    {
        public LineDestroyer(int cx, int cy) : base(cx, cy) 
        {
            m_Image = new Bitmap("LineDestroyBlock.jpg");
        }
        public override void Action()
        {
            if (m_NextBlock != null)
            {
                m_NextBlock.Action();
            }
            // Clears the row this block is on, after the rest of the chain has acted.
            Board.DelLine(m_nPosY);
        }

    }
    public class OneDestroyer : Block
    {
        public OneDestroyer(int cx, int cy) : base(cx, cy)
        {
            m_Image = new Bitmap("OneDestroyBlock.jpg");
        }
        public override void Action()
        {
            if (m_NextBlock != null)
            {
                m_NextBlock.Action();
            }
            // Removes this block's cell and the one directly below it.
            Board.DelBlock(m_nPosX, m_nPosY);
            Board.DelBlock(m_nPosX, m_nPosY + 1);
        }

    }
}
