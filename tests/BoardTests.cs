/*
 * Tests landing, row deletion, the actions of the special blocks and the edge rules of Board, each
 * on a freshly cleared grid, with helpers that build and land chains.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Xunit;

// The board is static: tests that use it run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tetris.Tests
{
	public class BoardTests
	{
		public BoardTests()
		{
			Board.Clear();
		}

		internal static Block At(Block block, int x, int y)
		{
			block.Init(x, y, null);
			return block;
		}

		// A chain of strong blocks at the cells x0, y0, x1, y1, ...
		internal static Block Strong(params int[] xy)
		{
			Block first = null;
			// The chain is built back to front so that it runs in argument order.
			for (int i = xy.Length - 2; i >= 0; i -= 2)
			{
				Block block = new StrongBlock(BlockCreator.m_nBlockSize, BlockCreator.m_nBlockSize);
				block.Init(xy[i], xy[i + 1], first);
				first = block;
			}
			return first;
		}

		internal static int Land(Block firstBlock)
		{
			int delNum;
			// Land fails the test if any block stayed above the top.
			Assert.True(Board.Keep(firstBlock, out delNum));
			return delNum;
		}

		[Fact]
		public void FullRowsAreDeletedAndRowsAboveMoveDown()
		{
			Block above = At(new NormalBlock(BlockCreator.m_nBlockSize, BlockCreator.m_nBlockSize), 0, 17);
			for (int x = 0; x < 8; x++)
				Assert.Equal(0, Land(Strong(x, 19, x, 18)));
			Assert.Equal(0, Land(above));
			// Rows 19 and 18 fill, 20 blocks. After row 19 is deleted, the old row 18 moves into
			// it and is deleted on the recheck, so the lone block moves from row 17 to row 19, 380
			// pixels down.
			Assert.Equal(20, Land(Strong(8, 19, 9, 19, 9, 18, 8, 18, 9, 17)));
			Assert.Equal(new Point(0, 19), above.GetPosition());
			Assert.Equal(new Point(0, 19 * BlockCreator.m_nBlockSize), above.GetLocation());
			Assert.False(Board.isEmpty(9, 19));
			Assert.True(Board.isEmpty(0, 18) && Board.isEmpty(1, 19) && Board.isEmpty(9, 17));
		}

		[Fact]
		public void LineDestroyerDeletesItsRow()
		{
			Land(Strong(0, 19, 1, 19, 0, 18));
			// The destroyer deletes its row, itself included, which is three blocks, and then 0,18
			// moves down into row 19.
			Assert.Equal(3, Land(At(new LineDestroyer(BlockCreator.m_nBlockSize, BlockCreator.m_nBlockSize), 5, 19)));
			Assert.False(Board.isEmpty(0, 19));
			Assert.True(Board.isEmpty(1, 19) && Board.isEmpty(5, 19) && Board.isEmpty(0, 18));
		}

		[Fact]
		public void OneDestroyerDeletesItselfAndTheBlockBelow()
		{
			Land(Strong(3, 19, 4, 19));
			Assert.Equal(2, Land(At(new OneDestroyer(BlockCreator.m_nBlockSize, BlockCreator.m_nBlockSize), 3, 18)));
			Assert.True(Board.isEmpty(3, 18) && Board.isEmpty(3, 19));
			// An empty cell, cells outside the board and row 20 delete nothing.
			Board.DelBlock(3, 19);
			Board.DelBlock(-1, 19);
			Board.DelBlock(10, 19);
			Board.DelBlock(4, 20);
			Board.DelLine(20);
			Assert.False(Board.isEmpty(4, 19));
		}

		[Fact]
		public void LandingAboveTheTopIsGameOver()
		{
			int delNum;
			// Keep reports a block above the top, yet the block at row 0 is still put in the grid.
			Assert.False(Board.Keep(Strong(5, 0, 5, -1), out delNum));
			Assert.False(Board.isEmpty(5, 0));
		}

		[Fact]
		public void InnerPosAndEmptyAtTheEdges()
		{
			Assert.True(Board.isInnerPos(0, 19) && Board.isInnerPos(9, -4));
			Assert.False(Board.isInnerPos(-1, 0) || Board.isInnerPos(10, 0) || Board.isInnerPos(0, 20));
			Land(Strong(9, 19));
			Assert.False(Board.isEmpty(9, 19));
			Assert.True(Board.isEmpty(8, 19) && Board.isEmpty(9, -1));
		}

		[Fact]
		public void EveryKindOfBlockIsCreated()
		{
			HashSet<Type> kinds = new HashSet<Type>();
			for (int i = 0; i < 1000; i++)
				kinds.Add(BlockCreator.GetInst().CreateBlock().GetType());
			// Each of the three rarer kinds comes once in ten draws, so missing one of them in
			// 1000 draws has odds of about 0.9^1000.
			Assert.Equal(4, kinds.Count);
		}
	}
}
