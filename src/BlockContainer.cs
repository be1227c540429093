using System;
using System.Drawing;

namespace Tetris
{
	/// <summary>
	/// A piece: the chain of blocks from m_FirstBlock, moved, turned and drawn as one.
	/// </summary>
	public abstract class BlockContainer : ICloneable
	{
		public abstract void Create();

		public abstract bool RotateRight();

		/// <summary>
		/// Turns the chain a quarter turn clockwise (y grows downward) around the cell
		/// basicPosition; nothing moves unless every new cell is inside the board and empty.
		/// </summary>
		protected bool TurnRight(Block firstBlock, Point basicPosition)
		{
			for (Block pCur = firstBlock; pCur != null; pCur = pCur.GetNextBlock())
			{
				Point pos = Turned(pCur.GetPosition(), basicPosition);
				if (!Board.isInnerPos(pos.X, pos.Y) || !Board.isEmpty(pos.X, pos.Y))
					return false;
			}
			for (Block pCur = firstBlock; pCur != null; pCur = pCur.GetNextBlock())
			{
				Point pos = pCur.GetPosition();
				Point newPos = Turned(pos, basicPosition);
				pCur.Move(newPos.X - pos.X, newPos.Y - pos.Y);
			}
			return true;
		}

		private static Point Turned(Point pos, Point basicPosition)
		{
			// (dx, dy) from the pivot becomes (-dy, dx).
			return new Point(basicPosition.X - (pos.Y - basicPosition.Y), basicPosition.Y + (pos.X - basicPosition.X));
		}

		public bool Move(int x, int y)
		{
			return m_FirstBlock.ChainMove(x, y);
		}

		public void Draw(Graphics g)
		{
			for (Block pCur = m_FirstBlock; pCur != null; pCur = pCur.GetNextBlock())
				pCur.Draw(g);
		}

		public Block GetFirstBlock()
		{
			return m_FirstBlock;
		}

		public object Clone()
		{
			BlockContainer cloneContainer = (BlockContainer)this.MemberwiseClone();
			cloneContainer.m_FirstBlock = (Block)m_FirstBlock.Clone();
			return cloneContainer;
		}

		protected Block m_FirstBlock;
	}
}
