/*
 * Stores and restores railing settings as one payload for all sides plus one payload per segment,
 * copied out of and back into a PathFragmentBuilder. UpdateFromModel either fills only the
 * all-sides payload from the current segment and empties the list, or fills list entries by
 * segment index, mirrors the first segment into the all-sides payload and trims the list.
 * ApplyToModel writes the current segment first. Then it either calls ApplyCurrentToAll or applies
 * the entry with the same index to each segment, reusing the last entry for surplus segments, and
 * copies segment 0's state back to the builder.
 */
using System.Collections.Generic;
using System.Reflection;
using ParameterDialogs;
using App.Fragments;
using PathFragmentBuilder = ParameterDialogs.PathFragmentBuilder;

namespace WELBETOR.RalreRio.Plugins.Railings.Plugins.Rails.DimensionsTab;

/// <summary>
/// Payload for Railings favorite items. Contains segment-specific payloads for dynamic side handling.
/// </summary>
[Obfuscation(Exclude = true, ApplyToMembers = true)]
public class RailingsFavoriteItemPayload
{
	/// <summary>
	/// Gets or sets the "Alle Seiten" (all sides) payload.
	/// </summary>
	public RailingsSideFavoriteItemPayload AlleSeitenPayload { get; set; } = new RailingsSideFavoriteItemPayload();

	/// <summary>
	/// Gets or sets the segment-specific payloads.
	/// </summary>
	public List<RailingsSideFavoriteItemPayload> SegmentPayloads { get; set; } = new List<RailingsSideFavoriteItemPayload>();

	/// <summary>
	/// Updates this payload from a gesamtGelaenderItem model.
	/// </summary>
	public void UpdateFromModel(PathFragmentBuilder gesamtGelaenderItem, bool updatePostsHandrailValues = false)
	{
		if (gesamtGelaenderItem == null)
		{
			return;
		}
		BendRange gesamtGelaenderData = gesamtGelaenderItem.Selection;
		List<PostModel> segments = gesamtGelaenderItem.GetSegments();
		// The single-payload path runs when there is no selection, when Selection.A() is true, or
		// when there are no segments; it also drops every segment payload, so a later apply takes
		// the all-sides route.
		if (gesamtGelaenderData == null || gesamtGelaenderData.A() || segments == null || segments.Count == 0)
		{
			PostModel alleSeitenFromComposite = gesamtGelaenderItem.CurrentSegment;
			if (alleSeitenFromComposite?.Markers()?.A() != null)
			{
				AlleSeitenPayload.UpdateFromModel(alleSeitenFromComposite, updatePostsHandrailValues);
			}
			SegmentPayloads.Clear();
			return;
		}
		if (segments != null && segments.Count > 0)
		{
			for (int i = 0; i < segments.Count; i++)
			{
				PostModel segmentGelaender = segments[i];
				// Skipped segments still get a slot when a later index grows the list. With three
				// segments, segment 1 skipped and an empty list, index 0 is filled at i = 0, then
				// indexes 1 and 2 are added at i = 2. Index 1 is left as a fresh default payload,
				// or keeps whatever it held before if the list was longer.
				if (segmentGelaender?.Markers()?.A() == null)
				{
					continue;
				}
				while (SegmentPayloads.Count <= i)
				{
					SegmentPayloads.Add(new RailingsSideFavoriteItemPayload());
				}
				SegmentPayloads[i].UpdateFromModel(segmentGelaender, updatePostsHandrailValues);
			}
			if (segments.Count > 0)
			{
				PostModel firstSegment = segments[0];
				if (firstSegment?.Markers()?.A() != null)
				{
					// After the per-segment pass, the all-sides payload mirrors the first segment,
					// not the current one.
					AlleSeitenPayload.UpdateFromModel(firstSegment, updatePostsHandrailValues);
				}
			}
			// Trims entries left over from an earlier, longer segment list.
			CleanupRemovedSegments(segments.Count);
		}
	}

	/// <summary>
	/// Applies this payload to a gesamtGelaenderItem model.
	/// </summary>
	public void ApplyToModel(PathFragmentBuilder gesamtGelaenderItem, bool updatePostsHandrailValues = false)
	{
		if (gesamtGelaenderItem == null)
		{
			return;
		}
		List<PostModel> segments = gesamtGelaenderItem.GetSegments();
		RailingsSideFavoriteItemPayload alleSeitenPayload;
		// With segment payloads present, entry 0 (or AlleSeitenPayload if that entry is null)
		// drives the current segment, the same way UpdateFromModel mirrors the first segment.
		if (SegmentPayloads.Count > 0)
		{
			alleSeitenPayload = SegmentPayloads[0] ?? AlleSeitenPayload;
		}
		else
		{
			alleSeitenPayload = AlleSeitenPayload;
		}
		PostModel compositeGelaender = gesamtGelaenderItem.CurrentSegment;
		bool appliedCompositeSegment = false;
		if (compositeGelaender?.Markers()?.A() != null && alleSeitenPayload != null)
		{
			alleSeitenPayload.ApplyToModel(compositeGelaender, updatePostsHandrailValues);
			appliedCompositeSegment = true;
		}
		// Without segment payloads, ApplyCurrentToAll runs only if the current segment was
		// written; otherwise nothing else changes.
		if (SegmentPayloads.Count == 0)
		{
			if (appliedCompositeSegment)
			{
				gesamtGelaenderItem.ApplyCurrentToAll();
			}
			return;
		}
		if (segments != null && segments.Count > 0)
		{
			// Segments beyond the stored entries, or with a null entry, reuse the last entry: with
			// two payloads and four segments, segments 2 and 3 get payload 1. A null last entry
			// falls back to the payload chosen for the current segment.
			RailingsSideFavoriteItemPayload lastSegmentPayload = SegmentPayloads[SegmentPayloads.Count - 1] ?? alleSeitenPayload;
			for (int i = 0; i < segments.Count; i++)
			{
				PostModel segmentGelaender = segments[i];
				if (segmentGelaender?.Markers()?.A() != null)
				{
					RailingsSideFavoriteItemPayload payloadForSegment;
					if (i < SegmentPayloads.Count && SegmentPayloads[i] != null)
					{
						payloadForSegment = SegmentPayloads[i];
					}
					else
					{
						payloadForSegment = lastSegmentPayload;
					}
					payloadForSegment.ApplyToModel(segmentGelaender, updatePostsHandrailValues);
					// Release runs on each segment right after its payload is applied; segments
					// skipped for null markers are not released.
					segmentGelaender.Release();
				}
			}
			// The builder then copies its state from segment 0; when segments are null or empty,
			// this step and the loop are skipped, leaving only the current-segment write.
			gesamtGelaenderItem.CopyStateFrom(segments[0]);
		}
	}

	/// <summary>
	/// Gets or creates a segment-specific payload for side operations.
	/// </summary>
	/// <param name="segmentIndex">The 0-based segment index</param>
	/// <returns>The segment payload</returns>
	public RailingsSideFavoriteItemPayload GetOrCreateSegmentPayload(int segmentIndex)
	{
		// Grows the list with default payloads up to the index, so index 2 on an empty list adds
		// three. A negative index adds nothing, and the indexer then throws
		// ArgumentOutOfRangeException.
		while (SegmentPayloads.Count <= segmentIndex)
		{
			SegmentPayloads.Add(new RailingsSideFavoriteItemPayload());
		}
		return SegmentPayloads[segmentIndex];
	}

	/// <summary>
	/// Removes segment payloads beyond the current segment count
	/// </summary>
	public void CleanupRemovedSegments(int currentSegmentCount)
	{
		// A count of 0 clears the list, and with five entries and a count of 3, indexes 3 and 4
		// are removed. A negative count passes the test, and RemoveRange throws
		// ArgumentOutOfRangeException.
		if (SegmentPayloads.Count > currentSegmentCount)
		{
			SegmentPayloads.RemoveRange(currentSegmentCount, SegmentPayloads.Count - currentSegmentCount);
		}
	}
}
