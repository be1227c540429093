/*
 * Drives a fresh MainForm through Step, key messages and game over, and checks the rules of Score
 * directly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Tetris.Tests
{
	public class MainFormTests
	{
		public MainFormTests()
		{
			m_Form = new MainForm();
		}

		[Fact]
		public void PieceThatCannotFallLandsAndTheNextTakesItsPlace()
		{
			BlockContainer current = m_Form.m_Current;
			BlockContainer next = m_Form.m_Next;
			// The current piece changes only when Step lands it.
			while (m_Form.m_Current == current)
				m_Form.Step();
			Assert.Equal(19, current.GetFirstBlock().GetPosition().Y);
			Assert.True(m_Form.m_Score.GetScore() >= 20);
			Assert.Same(next, m_Form.m_Current);
			Block first = next.GetFirstBlock();
			// Location again equals the cell times the cell size, so the offset that CreateNext
			// added has been removed.
			Assert.Equal(new Point(first.GetPosition().X * BlockCreator.m_nBlockSize, first.GetPosition().Y * BlockCreator.m_nBlockSize), first.GetLocation());
			Assert.NotSame(next, m_Form.m_Next);
		}

		[Fact]
		public void KeysMoveTheFallingPiece()
		{
			Block first = m_Form.m_Current.GetFirstBlock();
			// 0x100 is the Windows key-down message, and PreProcessMessage passes it on to
			// ProcessCmdKey. From 5,-1 the first block goes left to 4,-1 and then down to 4,0.
			Message msg = Message.Create(m_Form.Handle, 0x100, (IntPtr)Keys.Left, IntPtr.Zero);
			m_Form.PreProcessMessage(ref msg);
			msg = Message.Create(m_Form.Handle, 0x100, (IntPtr)Keys.Down, IntPtr.Zero);
			m_Form.PreProcessMessage(ref msg);
			Assert.Equal(new Point(4, 0), first.GetPosition());
		}

		[Fact]
		public void GameOverStartsANewGame()
		{
			BoardTests.Land(BoardTests.Strong(5, 0));
			m_Form.m_Score.SetLevel(3);
			// The block at 5,0 is expected to stop the new piece at once, so its landing leaves a
			// block above the top and the game restarts with score 0 and level 1.
			m_Form.Step();
			Assert.True(Board.isEmpty(5, 0));
			Assert.Equal(0, m_Form.m_Score.GetScore());
			Assert.Equal(1, m_Form.m_Score.GetLevel());
		}

		[Fact]
		public void ScoreRules()
		{
			Score score = new Score();
			Assert.False(score.AddKeepScore());
			Assert.False(score.AddDelBlockScore(8));
			Assert.Equal(920, score.GetScore());
			Assert.True(score.AddDelBlockScore(0));
			Assert.Equal(2, score.GetLevel());
			Assert.False(score.AddDelBlockScore(7));
			Assert.False(score.AddKeepScore());
			Assert.Equal(1960, score.GetScore());
			Assert.True(score.AddKeepScore());
			Assert.True(score.AddDelBlockScore(12));
			Assert.Equal(3500, score.GetScore());
			Assert.Equal(4, score.GetLevel());
		}

		private MainForm m_Form;
	}
}
