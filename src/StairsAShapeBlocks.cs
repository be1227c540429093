/*
 * Builds a four-block stair piece: two cells in column Board.m_nX / 2 at rows -1 and -2, then two
 * cells one column to the right at rows -2 and -3, linked bottom to top.
 */
using System.Drawing;

namespace Tetris
{
	public class StairsAShapeBlocks : BlockContainer
	{
		public override void Create() 
		{
			Block block1 = BlockCreator.GetInst().CreateBlock();
			Block block2 = BlockCreator.GetInst().CreateBlock();
			Block block3 = BlockCreator.GetInst().CreateBlock();
			Block block4 = BlockCreator.GetInst().CreateBlock();
			block1.Init(Board.m_nX / 2, - 1, block2);
			block2.Init(Board.m_nX / 2, - 2, block3);
			block3.Init(Board.m_nX / 2 + 1, - 2, block4);
			block4.Init(Board.m_nX / 2 + 1, - 3, null);
			m_FirstBlock = block1;
		}

		/// <summary>
		/// The pivot order is the second block, then every block from head to tail, returning at
		/// the first successful TurnRight and false only if all fail.
		/// </summary>
		public override bool RotateRight() 
		{
			Point basicPosition = m_FirstBlock.GetNextBlock().GetPosition();
			if (TurnRight(m_FirstBlock, basicPosition)) 
				return true;
			Block pCur = m_FirstBlock;
			while(pCur != null) 
			{
				if (TurnRight(m_FirstBlock, pCur.GetPosition()))
					return true;
				pCur = pCur.GetNextBlock();
			}
			return false;
		}

	}
}
