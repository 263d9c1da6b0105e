/*
 * One spam characteristic component identified by code and type, with an enable switch, file,
 * parameters and score.
 */
using System.Collections.Generic;

namespace QuariTo.AlbeNix.Email.Data.Common {
	public interface ISpamCharComponent {
		string Code { get; }
		SpamCharComponentTypeEnum Type { get; }

		bool Enabled { get; set; }

		string Filename { get; }

		List<SpamCharParameter> Parameters { get; set; }

		int Score { get; set; }
	}
}
