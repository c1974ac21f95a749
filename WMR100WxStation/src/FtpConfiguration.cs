namespace WMR100WxStation
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Collections.Specialized;

	/// <summary>
	/// Manages creation and parsing of FTP configuration data
	/// that is stored in AppSettings.(settings file)
	/// </summary>
	public class FtpConfiguration
	{
		// Internal container for FTP site list.
		// Indexed on FTP URL.
		private Hashtable	mSiteInfo;

		// List of items that are potentially extended to multiple destinations.
		private ArrayList	mItemList;

		public FtpConfiguration() {
			//
			// Create collections.
			//
			mSiteInfo = new Hashtable();
			mItemList = new ArrayList();
		}

		/// <summary>
		/// Clear site and item data.
		/// </summary>
		public void Clear() {
			mSiteInfo.Clear();
			mItemList.Clear();
		}

		/// <summary>
		/// Load configuration settings for default/current settings.
		/// </summary>
		public bool Load() {
			StringCollection	oFtpSites;
			StringCollection	oFtpItems;

			oFtpSites = WsdlServerSettings.Default.FtpSites;
			oFtpItems = WsdlServerSettings.Default.FtpItems;

			return this.Load(oFtpSites, oFtpItems);
		}

		/// <summary>
		/// Load explicit collections of configuration settings.
		/// </summary>
		public bool Load(StringCollection sites, StringCollection items) {

			FtpSiteInfo			oFtpSiteInfo;
			FtpItemConfiguration	oFtpItem;
			int					nBadSites = 0;
			int					nBadItems = 0;

			// Clear arrays.
			this.mSiteInfo.Clear();
			this.mItemList.Clear();

			// Identify well-known sites.
			if (sites != null) {
				foreach (string tok in sites) {
					if (FtpSiteInfo.TryParse(tok, out oFtpSiteInfo)) {
						// Index and make available.
						mSiteInfo.Add(oFtpSiteInfo.Url, oFtpSiteInfo);
					}
				}
				// Sites that fail to parse, or whose URL repeats an earlier one, both count as
				// bad; a repeated URL leaves Add throwing before this count.
				nBadSites = sites.Count - mSiteInfo.Count;
			}

			Ascii85	oCodec;
			oCodec = new Ascii85();
			oCodec.EnforceMarks = false;

			// wunderground webcam data.
			String		oWuPass = WsdlServerSettings.Default.WxUgndPassword;
			FtpSiteInfo	oWuSite;
			oWuSite.AcceptAllSslCerts = false;
			oWuSite.SslEnable = false;
			oWuSite.UsePassiveFtp = false;
			oWuSite.UseSftp = false;
			oWuSite.Url = "webcam.wunderground.com";
			oWuSite.UserId = null;
			// The password is tried as Ascii85 text without marks; when that yields null, the
			// stored value is used as it stands.
			oWuSite.Password = oCodec.ClarifyText(oWuPass);
			if (oWuSite.Password == null) {
				oWuSite.Password = oWuPass;
			}

			// Load configured items.
			if (items != null) {

				// Everything else.
				foreach (string tok in items) {
					if (FtpItemConfiguration.TryParse(tok, out oFtpItem)) {
						this.mItemList.Add(oFtpItem);

						// Use the wunderground itemID to extract the uid...
						if (
							0 == String.Compare(
									oFtpItem.TemplatePath,
									"@wuwebcam@",
									StringComparison.InvariantCultureIgnoreCase
									)
						   ) {
							// An item whose template is "@wuwebcam@" gives the webcam user id
							// through its target path; with several such items, the last one wins.
							oWuSite.UserId = oFtpItem.TargetPath;
						}

					}
				}
				nBadItems = items.Count - mItemList.Count;
			}

			// Fix the wunderground item...
			if (oWuSite.UserId != null) {
				// The webcam site is added only when an item named a user id, and after the
				// configured sites, so it replaces a configured site with the same URL.
				this.mSiteInfo[oWuSite.Url] = oWuSite;
			}

			// Success determination.
			if ((nBadSites > 0) || (nBadItems > 0)) {
				// Bad sites or items make the load fail even though the good ones stay loaded.
				return false;
			}

			// See if everything is ok.
			return this.IsValid;
		}/* Load */

		/// <summary>
		/// Save configuration settings.
		/// </summary>
		public void Save() {
			StringCollection	oFtpSites;
			FtpSiteInfo		oSiteInfo;
			string			sToken;

			// Save sites.
			if (mSiteInfo.Count > 0) {
				oFtpSites = new StringCollection();
				// Hashtable order is not kept, so sites may be written in a different order than
				// they were read.
				foreach (Object obj in mSiteInfo.Values) {
					oSiteInfo = (FtpSiteInfo)obj;
					sToken = oSiteInfo.ToString();
					if (sToken != null) {
						oFtpSites.Add(sToken);
					}
				}
				// Items saved here include the "@wuwebcam@" one, and the generated webcam site is
				// saved as an ordinary site, so the next load finds it among the configured sites.
				WsdlServerSettings.Default.FtpSites = oFtpSites;
			} else {
				WsdlServerSettings.Default.FtpSites = null;
			}

			// Save items.
			if (mItemList.Count > 0) {
				StringCollection		oItems = new StringCollection();
				FtpItemConfiguration	oItem;
				string				sItem;

				foreach (Object obj in mItemList) {
					oItem = (FtpItemConfiguration)obj;
					sItem = oItem.ToString();
					if (sItem != null) {
						oItems.Add(sItem);
					}
				}
				WsdlServerSettings.Default.FtpItems = oItems;
			} else {
				WsdlServerSettings.Default.FtpItems = null;
			}

			// Write out the modified settings.
			WsdlServerSettings.Default.Save();

		}/* Save */

		/// <summary>
		/// Lookup FTP site (by URL).
		/// </summary>
		public bool LookupFtpSite(string Url, out FtpSiteInfo Site) {
			// Look for the site identifier.
			if (Url != null && Url.Length > 0 && mSiteInfo.Contains(Url)) {
				// Keys are matched exactly, so a URL differing only in case is not found.
				Site = (FtpSiteInfo)mSiteInfo[Url];
				return true;
			}

			// On a miss, Site holds default values and must not be used.
			Site = new FtpSiteInfo();
			return false;

		}/* LookupFtpSite */

		/// <summary>
		/// Return array of FTP configurations.
		/// </summary>
		public FtpSiteInfo[] Sites {
			get {
				// Callers get null, not an empty array, when there are no sites.
				if (mSiteInfo.Count == 0) {
					return null;
				}
				FtpSiteInfo[] oSites = new FtpSiteInfo[mSiteInfo.Count];
				FtpSiteInfo oSite;
				int i = 0;
				foreach (Object obj in mSiteInfo.Values) {
					oSite = (FtpSiteInfo)obj;
					oSites[i++] = oSite;
				}
				return oSites;
			} /* get */
			set {
				mSiteInfo.Clear();
				if (value == null) {
					return;
				}
				for (int i = 0; i < value.Length; i++) {
					try {
						// A duplicate URL makes Add throw, and the catch drops that entry, so the
						// first site with a URL is kept.
						mSiteInfo.Add(value[i].Url, value[i]);
					} catch {
						;
					}
				}
			} /* set */
		}/* Sites */

		public FtpItemConfiguration[] Items {
			get {
				// Callers get null, not an empty array, when there are no items.
				if (mItemList.Count == 0) {
					return null;
				}
				FtpItemConfiguration[] oItems = new FtpItemConfiguration[mItemList.Count];
				FtpItemConfiguration oItem;
				int i = 0;
				foreach (Object obj in mItemList) {
					oItem = (FtpItemConfiguration)obj;
					oItems[i++] = oItem;
				}
				return oItems;
			} /* get */
			set {
				mItemList.Clear();
				if (value == null) {
					return;
				}
				for (int i = 0; i < value.Length; i++) {
					try {
						mItemList.Add(value[i]);
					} catch {
						;
					}
				}
			} /* set */
		}/* Items */

		/// <summary>
		/// Determine if FTP configuration is valid.
		/// </summary>
		public bool IsValid {
			get {
				bool bIsValidConfig = true;
				FtpItemConfiguration oItem;
				string sSiteUrl;

				// See if each site in sitelist is configured correctly.
				// Ignore local URI's.
				foreach (Object objItem in mItemList) {
					oItem = (FtpItemConfiguration)objItem;

					// Ignore ftp sites that do not have
					// configurations (local and wu webcam).
					sSiteUrl = oItem.FtpSiteUrl;
					// Items with no site URL, or bound to the webcam marker, need no site entry.
					if ((sSiteUrl == null) ||
						(sSiteUrl.Length == 0) ||
						(0 == String.Compare(
								sSiteUrl, 
								"@wuwebcam@",
								StringComparison.InvariantCultureIgnoreCase ))) {
						continue;
					}

					// Make sure the FTP site has been defined.
					Object objSite = this.mSiteInfo[oItem.FtpSiteUrl];
					// The Hashtable indexer returns null for a missing key rather than throwing.
					if (objSite == null) {
						// Unknown FTP site.
						bIsValidConfig = false;
						break;
					}

				} // end foreach

				return bIsValidConfig;

			} /* get */
		}/* IsValid */

	}/* FtpConfiguration */
}
