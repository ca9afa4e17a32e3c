using System;

internal partial class Module1
{
	internal static unsafe void dci(std.AllocatorBase* self, std.AllocatorBase* other)
	{
		throw new NotImplementedException("GAPS.md section A5");
	}

	internal static unsafe std._Container_base_aux* GetIteratorContainer(std._Iterator_base_aux* self)
	{
		throw new NotImplementedException("GAPS.md section A5");
	}

	internal static unsafe std._Aux_cont* AllocateAuxContainers(uint _Count, std._Aux_cont* hint)
	{
		throw new NotImplementedException("GAPS.md section A5");
	}

	internal static unsafe void ceg(std.HistoryList* self)
	{
		throw new NotImplementedException("GAPS.md section A5");
	}

	internal static unsafe void ceh(std.HistoryList* self)
	{
		throw new NotImplementedException("GAPS.md section A5");
	}

	internal static unsafe void cff()
	{
		throw new NotImplementedException("GAPS.md section A5");
	}

	internal static unsafe cShowHistory.cShowHistoryItem* AllocateHistoryItems(uint _Count, cShowHistory.cShowHistoryItem* hint)
	{
		throw new NotImplementedException("GAPS.md section A5");
	}

	internal static unsafe void DestroyItems(cShowHistory.cShowHistoryItem* _First, cShowHistory.cShowHistoryItem* _Last, std.AllocatorWrapper* _Al)
	{
		throw new NotImplementedException("GAPS.md section A5");
	}

	internal static unsafe void ReleaseHistoryItem(cShowHistory.cShowHistoryItem* self)
	{
		throw new NotImplementedException("GAPS.md section A5");
	}

	internal static unsafe void czb(cShowHistory.cShowHistoryItem* _First, uint _Count, cShowHistory.cShowHistoryItem* _Val, std.AllocatorWrapper* _Al)
	{
		throw new NotImplementedException("GAPS.md section A5");
	}

	internal static unsafe cShowHistory.cShowHistoryItem* czg(cShowHistory.cShowHistoryItem* _First, cShowHistory.cShowHistoryItem* _Last, cShowHistory.cShowHistoryItem* _Dest, std.AllocatorWrapper* _Al)
	{
		throw new NotImplementedException("GAPS.md section A5");
	}

	internal static unsafe void czp(cShowHistory.cShowHistoryItem* _Ptr, cShowHistory.cShowHistoryItem* _Val)
	{
		throw new NotImplementedException("GAPS.md section A5");
	}

	internal static unsafe void AssignRangeTagged(std.NodeTree* self, std.NodeTree.EpEquality _First, std.NodeTree.EpEquality _Last, std.input_iterator_tag tag)
	{
		throw new NotImplementedException("GAPS.md section A5");
	}

	internal static unsafe void InsertRangeTagged(std.NodeTree* self, std.NodeTree.EpEquality _Where, std.NodeTree.EpEquality _First, std.NodeTree.EpEquality _Last, std.forward_iterator_tag tag)
	{
		throw new NotImplementedException("GAPS.md section A5");
	}

	internal static unsafe std.MapRoot._Node* AllocateNodeArray(uint _Count, std.MapRoot._Node* hint)
	{
		throw new NotImplementedException("GAPS.md section A5");
	}

	internal static unsafe void DestroyTrack(cShow.tTrack* self)
	{
		throw new NotImplementedException("GAPS.md section A5");
	}

	internal static unsafe void CopyTrack(cShow.tTrack* self, cShow.tTrack* other)
	{
		throw new NotImplementedException("GAPS.md section A5");
	}

	internal static unsafe void cwv(std.NodeBase* self, std.NodeTree.TreeIterator _Right)
	{
		throw new NotImplementedException("GAPS.md section A5");
	}

	internal static unsafe void cer(std.gb* self)
	{
		throw new NotImplementedException("GAPS.md section A5");
	}

	internal static unsafe void cev(std.gc* self)
	{
		throw new NotImplementedException("GAPS.md section A5");
	}

	internal static unsafe void crd(std.ListRootBase* self)
	{
		throw new NotImplementedException("GAPS.md section A5");
	}

	internal static unsafe void crn(std.StorageRoot* self)
	{
		throw new NotImplementedException("GAPS.md section A5");
	}

	internal static unsafe void DestroyList(std.LinkedList* self)
	{
		throw new NotImplementedException("GAPS.md section A5");
	}

	internal static unsafe std.ListNodeBase._Node* ctj(uint _Count, int hint)
	{
		throw new NotImplementedException("GAPS.md section A5");
	}

	internal static unsafe void ctu(cShow.cShowPanel.cTextDisplay.cTextBox* _Ptr, cShow.cShowPanel.cTextDisplay.cTextBox* _Val)
	{
		throw new NotImplementedException("GAPS.md section A5");
	}

	internal static unsafe void csj()
	{
		throw new NotImplementedException("GAPS.md section A5");
	}

	internal static unsafe cShow.cShowPanel.cTextDisplay** ctr(uint _Count, int hint)
	{
		throw new NotImplementedException("GAPS.md section A5");
	}

	internal static unsafe void cth(cShow.cShowPanel.cTextDisplay** _First, uint _Count, cShow.cShowPanel.cTextDisplay** _Val, std.ValueHolder* _Al)
	{
		throw new NotImplementedException("GAPS.md section A5");
	}

	internal static unsafe cShow.cShowPanel.cTextDisplay** cuf(cShow.cShowPanel.cTextDisplay** _First, cShow.cShowPanel.cTextDisplay** _Last, cShow.cShowPanel.cTextDisplay** _Dest, std.ValueHolder* _Al)
	{
		throw new NotImplementedException("GAPS.md section A5");
	}

	internal static unsafe void cuj(cShow.cShowPanel.cTextDisplay** _First, uint _Count, cShow.cShowPanel.cTextDisplay** _Val)
	{
		throw new NotImplementedException("GAPS.md section A5");
	}

	internal static unsafe cShow.cShowPanel.cTextDisplay** cuo(cShow.cShowPanel.cTextDisplay** _First, cShow.cShowPanel.cTextDisplay** _Last, cShow.cShowPanel.cTextDisplay** _Dest, std.ValueHolder* _Al)
	{
		throw new NotImplementedException("GAPS.md section A5");
	}

	internal static unsafe void DestroyVectorRangeNoop(cShow.cShowPanel.cTextDisplay** _First, cShow.cShowPanel.cTextDisplay** _Last, std.ValueHolder* _Al)
	{
		throw new NotImplementedException("GAPS.md section A5");
	}

}
