/*
 * Stands in for the part of the ad plugin that isn't in src/: an ad request, made by its Builder,
 * keeps the keywords it was given.
 */
using System.Collections.Generic;

namespace GoogleMobileAds.Api {
	public class AdRequest {
		public List<string> Keywords { get; private set; }

		private AdRequest(Builder builder) {
			Keywords = builder.Keywords;
		}

		public class Builder {
			internal List<string> Keywords = new List<string>();

			public Builder AddKeyword(string keyword) {
				Keywords.Add(keyword);
				return this;
			}

			public AdRequest Build() {
				return new AdRequest(this);
			}
		}
	}
}
