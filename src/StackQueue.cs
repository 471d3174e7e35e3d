/*
 * Double-ended sequence on a linked list, with push, pop and peek at either end plus indexed
 * reads.
 */
using System.Collections.Generic;

public class StackQueue<T>
{
	private LinkedList<T> linkedList = new LinkedList<T>();

	public StackQueue()
	{
	}
		
	public void Push_front(T obj)
	{
		linkedList.AddFirst(obj);
	}
	
	public void Push_back(T obj)
	{
		linkedList.AddLast(obj);
	}

	public T Pop_front()
	{
		T ret = linkedList.First.Value;
		linkedList.RemoveFirst();
		return ret;
	}
	
	public T Pop_back()
	{
		T ret = linkedList.Last.Value;
		linkedList.RemoveLast();
		return ret;
	}
	
	/// <summary>
	/// Walks index+1 steps because MoveNext runs before the index test, so index 2 on [a,b,c]
	/// returns c.
	/// </summary>
	public T At(int index)
	{
		LinkedList<T>.Enumerator e =  linkedList.GetEnumerator();
		for(int i = 0; e.MoveNext() && i < index; ++i)
		{
		}
	
		return e.Current;
	}
	
	public T Peek_front()
	{
		return linkedList.First.Value;
	}
	
	public T Peek_back()
	{
		return linkedList.Last.Value;
	}
		
	public int Count
	{
		get
		{ 
			return linkedList.Count;
		}
	}
}
