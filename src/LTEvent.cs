/*
 * Pairs an integer id with an untyped data object set at construction.
 */
using System;

public class LTEvent
{
	public int id;
	public System.Object data;

	public LTEvent (int id, System.Object data){
		this.id = id;
		this.data = data;
	}
}
