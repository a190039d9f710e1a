/*
 * Keeps items in two parallel lists sorted by ascending priority. TouchController walks it from
 * index 0, so lower numbers are served first.
 */
using UnityEngine;
using System.Collections.Generic;

public class PriorityList<T> {
	
	private List<int> priorities = new List<int>();
	private List<T> items = new List<T>();
	
	// Busca a posicao de uma item
	public int IndexOf(T item){
		return items.IndexOf(item);			
	}
	
	public int PriorityOf(T item){
		return priorities[items.IndexOf(item)];			
	}
	
	// Adiciona um novo item
	public void Add(int priority,T item){
		int i=0;
		for(;i<priorities.Count;i++){
			// Stopping only at a strictly greater priority puts a new item after equal ones:
			// adding 3 to [1,3,5] gives [1,3,new 3,5].
			if(priorities[i]>priority) break;
		}
		priorities.Insert(i,priority);
		items.Insert(i,item);
	}
	
	// remove o item
	public void Remove(T item){
		int index = items.IndexOf(item);
		items.RemoveAt(index);
		priorities.RemoveAt(index);
	}
	
	public T this[int index]{
		get{
			return items[index];
		}
	}
	
	public int Count{
		get{
			return items.Count;
		}
	}
	public List<T> getItems(){
		return items;
	}
}
