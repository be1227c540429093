using System;

namespace Tetris
{
	/// <summary>
	/// Makes the blocks of every piece, of one cell size and of a kind picked at random.
	/// </summary>
	public class BlockCreator
	{
		public const int m_nBlockSize = 20;

		private BlockCreator()
		{
			m_Rnd = new Random(DateTime.Now.Millisecond);
		}

		public static BlockCreator GetInst()
		{
			if (m_Inst == null)
				m_Inst = new BlockCreator();
			return m_Inst;
		}

		/// <summary>
		/// Seven blocks in ten are NormalBlock; each other kind comes once in ten.
		/// </summary>
		public Block CreateBlock()
		{
			switch (m_Rnd.Next(10))
			{
				case 0:
					return new StrongBlock(m_nBlockSize, m_nBlockSize);
				case 1:
					return new LineDestroyer(m_nBlockSize, m_nBlockSize);
				case 2:
					return new OneDestroyer(m_nBlockSize, m_nBlockSize);
				default:
					return new NormalBlock(m_nBlockSize, m_nBlockSize);
			}
		}

		private static BlockCreator m_Inst;
		private Random m_Rnd;
	}
}
