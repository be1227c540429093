/*
 * Runs the game in a window: timer ticks call Step, which drops the current piece a row or lands
 * it on the static Board and promotes the waiting piece, while arrow keys move or turn the piece
 * between ticks. Each change calls Invalidate so that OnPaint redraws the whole view.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tetris
{
	/// <summary>
	/// The main window: the board on the left, the next piece, the score and the level beside it.
	/// </summary>
	public class MainForm : Form
	{
		[STAThread]
		public static void Main()
		{
			Application.Run(new MainForm());
		}

		// The next piece is drawn this many pixels right of and below where it was created.
		private static readonly int m_nNextCx = (Board.m_nX / 2 + 3) * BlockCreator.m_nBlockSize;
		private static readonly int m_nNextCy = 6 * BlockCreator.m_nBlockSize;

		public MainForm()
		{
			Text = "Tetris";
			// Eight extra cell widths beside the 200-pixel board hold the next piece and the text,
			// so the client area is 360 by 400 pixels.
			ClientSize = new Size((Board.m_nX + 8) * BlockCreator.m_nBlockSize, Board.m_nY * BlockCreator.m_nBlockSize);
			DoubleBuffered = true;
			m_Creator = new ContainerCreator();
			// Each prototype is built once here, and RandomCreate hands out pieces made from these
			// prototypes.
			BlockContainer[] shapes = { new StaffShapeBlocks(), new StairsAShapeBlocks(), new StairsBShapeBlocks() };
			foreach (BlockContainer shape in shapes)
			{
				shape.Create();
				m_Creator.AddContainerType(shape);
			}
			m_Timer = new Timer();
			m_Timer.Tick += delegate { Step(); };
			NewGame();
		}

		internal void NewGame()
		{
			Board.Clear();
			m_Score = new Score();
			m_Current = m_Creator.RandomCreate();
			m_Next = CreateNext();
			// Every game restarts at 800 ms per row.
			m_Timer.Interval = 800;
			m_Timer.Start();
			Invalidate();
		}

		private BlockContainer CreateNext()
		{
			BlockContainer next = m_Creator.RandomCreate();
			next.GetFirstBlock().SetChainPosition(m_nNextCx, m_nNextCy);
			return next;
		}

		/// <summary>
		/// One timer tick: the falling piece drops a row, or lands and the next piece takes its place.
		/// </summary>
		internal void Step()
		{
			if (!m_Current.Move(0, 1))
			{
				int delNum;
				bool inside = Board.Keep(m_Current.GetFirstBlock(), out delNum);
				bool levelUp = m_Score.AddKeepScore();
				// Because of short-circuiting, AddDelBlockScore is called only when Keep deleted
				// blocks.
				if (delNum > 0 && m_Score.AddDelBlockScore(delNum))
					levelUp = true;
				if (!inside)
				{
					// The message survives the reset and stays on screen through the next game.
					m_strMessage = "Game over, score: " + m_Score.GetScore();
					NewGame();
					return;
				}
				if (levelUp)
					m_Timer.Interval -= m_Timer.Interval / 5;
				m_Current = m_Next;
				m_Current.GetFirstBlock().SetChainPosition(-m_nNextCx, -m_nNextCy);
				m_Next = CreateNext();
			}
			Invalidate();
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			switch (keyData)
			{
				case Keys.Left:
					m_Current.Move(-1, 0);
					break;
				case Keys.Right:
					m_Current.Move(1, 0);
					break;
				case Keys.Down:
					m_Current.Move(0, 1);
					break;
				case Keys.Up:
					m_Current.RotateRight();
					break;
				default:
					// Returning true marks the arrow keys as handled, and other keys keep their
					// default handling. A blocked move or turn leaves the piece where it is.
					return base.ProcessCmdKey(ref msg, keyData);
			}
			Invalidate();
			return true;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			int boardCx = Board.m_nX * BlockCreator.m_nBlockSize;
			g.FillRectangle(Brushes.Black, 0, 0, boardCx, ClientSize.Height);
			Board.Draw(g);
			m_Current.Draw(g);
			m_Next.Draw(g);
			g.DrawString("Score: " + m_Score.GetScore() + "\nLevel: " + m_Score.GetLevel() + "\n\n" + m_strMessage,
				Font, Brushes.Black, boardCx + 10, 7 * BlockCreator.m_nBlockSize);
		}

		internal BlockContainer m_Current;
		internal BlockContainer m_Next;
		internal Score m_Score;
		private Timer m_Timer;
		private ContainerCreator m_Creator;
		private string m_strMessage = "";
	}
}
