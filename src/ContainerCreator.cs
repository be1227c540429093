/*
 * Keeps prototype piece containers and hands out a clone of one chosen at random, seeded from the
 * current millisecond; at least one type must be added with AddContainerType before RandomCreate
 * is called.
 */
using System;
using System.Collections.Generic;

namespace Tetris
{
	public class ContainerCreator
	{
		public ContainerCreator()
		{
			m_ContainerList = new List<BlockContainer>();
			m_Rnd = new Random(DateTime.Now.Millisecond);
		}

		public BlockContainer RandomCreate() 
		{
			// With no types added, Next(0) returns 0 and the indexer throws.
			int index = m_Rnd.Next(m_ContainerList.Count);
			return (BlockContainer)m_ContainerList[index].Clone();
		}

		public void AddContainerType(BlockContainer container) 
		{
			m_ContainerList.Add(container);
		}

		private List<BlockContainer> m_ContainerList;
		private Random m_Rnd;
	}
}
