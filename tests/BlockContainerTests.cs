/*
 * Checks moving and turning of the staff piece on a cleared board, reading its cells through
 * Positions as x,y pairs in chain order.
 */
using System.Collections.Generic;
using Xunit;

namespace Tetris.Tests
{
	public class BlockContainerTests
	{
		public BlockContainerTests()
		{
			Board.Clear();
			m_Staff = new StaffShapeBlocks();
			m_Staff.Create();
		}

		internal static string Positions(BlockContainer piece)
		{
			List<string> cells = new List<string>();
			for (Block pCur = piece.GetFirstBlock(); pCur != null; pCur = pCur.GetNextBlock())
				cells.Add(pCur.GetPosition().X + "," + pCur.GetPosition().Y);
			return string.Join(" ", cells);
		}

		[Fact]
		public void WallsAndLandedBlocksStopMoves()
		{
			// The staff starts in column 5, so five moves left reach the wall. A block landed at
			// 0,1 then lets it fall one row only.
			for (int i = 0; i < 5; i++)
				Assert.True(m_Staff.Move(-1, 0));
			Assert.False(m_Staff.Move(-1, 0));
			BoardTests.Land(BoardTests.Strong(0, 1));
			Assert.True(m_Staff.Move(0, 1));
			Assert.False(m_Staff.Move(0, 1));
			Assert.Equal("0,0 0,-1 0,-2 0,-3", Positions(m_Staff));
		}

		[Fact]
		public void TurnsAroundTheSecondBlock()
		{
			Assert.True(m_Staff.RotateRight());
			// Around 5,-2 each offset (dx, dy) becomes (-dy, dx), so 5,-1 goes to 4,-2 and 5,-4
			// goes to 7,-2.
			Assert.Equal("4,-2 5,-2 6,-2 7,-2", Positions(m_Staff));
		}

		[Fact]
		public void BlockedTurnFallsBackToAnotherPivot()
		{
			for (int i = 0; i < 4; i++)
				m_Staff.Move(0, 1);
			BoardTests.Land(BoardTests.Strong(7, 2));
			// Around the second block the cells would be 4,2 to 7,2 and would hit the block at
			// 7,2, but around the first block, 5,3, they are all free.
			Assert.True(m_Staff.RotateRight());
			Assert.Equal("5,3 6,3 7,3 8,3", Positions(m_Staff));
		}

		[Fact]
		public void TurnThatNoPivotAllowsMovesNothing()
		{
			BoardTests.Land(BoardTests.Strong(1, 19));
			// Left is tried first and down only when left fails, until the staff rests in column
			// 0.
			while (m_Staff.Move(-1, 0) || m_Staff.Move(0, 1))
			{
			}
			Assert.False(m_Staff.RotateRight());
			Assert.Equal("0,19 0,18 0,17 0,16", Positions(m_Staff));
		}

		[Fact]
		public void MovedCloneLeavesItsPrototype()
		{
			ContainerCreator creator = new ContainerCreator();
			creator.AddContainerType(m_Staff);
			BlockContainer piece = creator.RandomCreate();
			Assert.True(piece.Move(1, 0) && piece.RotateRight());
			Assert.Equal("5,-1 5,-2 5,-3 5,-4", Positions(m_Staff));
		}

		private StaffShapeBlocks m_Staff;
	}
}
