/*
 * Builds a four-block straight piece in column Board.m_nX / 2, stacked upward from row -1 to row
 * -4, with the bottom block as the chain head.
 */
using System.Drawing;

namespace Tetris
{
	public class StaffShapeBlocks : BlockContainer
	{
		public override void Create() 
		{
			Block block1 = BlockCreator.GetInst().CreateBlock();
			Block block2 = BlockCreator.GetInst().CreateBlock();
			Block block3 = BlockCreator.GetInst().CreateBlock();
			Block block4 = BlockCreator.GetInst().CreateBlock();
			block1.Init(Board.m_nX / 2, - 1, block2);
			block2.Init(Board.m_nX / 2, - 2, block3);
			block3.Init(Board.m_nX / 2, - 3, block4);
			block4.Init(Board.m_nX / 2, - 4, null);
			m_FirstBlock = block1;
		}

		/// <summary>
		/// Tries turning around the second block first, then around each block's position from head
		/// to tail, stopping at the first TurnRight that succeeds; false means no pivot worked.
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
