namespace WMR100WxStation
{
	using System;
	using System.Collections;

	/// <summary>
	/// Implements simple storage for hi-res wind data.
	/// Data values are cycled into an array.
	/// </summary>
	public struct HiResWindData
	{
		public DateTime		When;
		public Double		Speed;
		public Double		Direction;
		public Double		AverageSpeed;

		public override string ToString() {
			return "TODO";
		}
	}

	public class HiResWindMgr
	{
		private ArrayList	mHistory;
		private TimeSpan	mMaxLength = new TimeSpan( 0, 30, 0 );

		public HiResWindMgr() {
			mHistory = new ArrayList();
		}

		/// <summary>
		/// Remove old data.
		/// </summary>
		public void Trim() {
			//
			// The oldest items are at the front
			// of the array.
			//
			int	iCut = -1;
			// Entries are assumed to be added in time order and in UTC; the loop stops at the
			// first one inside the window.
			DateTime	oCutOff = DateTime.UtcNow - mMaxLength;

			for ( int i = 0 ; i < mHistory.Count ; i ++ ) {
				// A reading exactly thirty minutes old is kept.
				if ( ((HiResWindData)mHistory[i]).When >= oCutOff ) {
					break;
				}
				iCut = i;
			}

			// How many to cut?
			if ( iCut >= 0 ) {
				// With iCut at 2, entries 0 to 2 are removed, which is three in all.
				mHistory.RemoveRange( 0, iCut + 1 );
			}
		}/* Trim */

		/// <summary>
		/// Add new data to the end of the list.
		/// </summary>
		public void Add(
		  DateTime		WhenUtc,
		  Double		Speed,
		  Double		Direction,
		  Double		AvgSpeed
		  ) {
			HiResWindData	oItem = new HiResWindData();
			oItem.When = WhenUtc;
			oItem.Speed = Speed;
			oItem.Direction = Direction;
			oItem.AverageSpeed = AvgSpeed;
			// Nothing is trimmed here, so the history keeps growing until Trim is called.
			mHistory.Add( oItem );
		}/* Add */

	}/* HiResWindMgr */
}
