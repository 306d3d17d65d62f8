/*
 * Pairs a title with an item id and its parent's id.
 */
using System;

class MapItemRecord{
	internal String Title;
	internal Guid ParentId;
	internal Guid ItemId;
	internal MapItemRecord(String e, Guid a, Guid b){
		Title = e;
		ParentId = a;
		ItemId = b;}
}
