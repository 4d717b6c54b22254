/*
 * Holds one map pin's identity, address, label, position and link, and maps its percentage value
 * to one of four embedded PNG data-URI icons and to a display string. The percentage setter clamps
 * negatives to zero. IconPath and AdditionalInfo are worked out from the stored value on each
 * read, so setting PercentageValue is all it takes for the icon and text to follow.
 */
namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Utils
{
	/// <summary>
	/// Apart from PercentageValue, every property is a plain auto-property with no checks, so Id,
	/// Address, Label and Url may be null.
	/// </summary>
	public class CustomPin
	{
		/// <summary>
		/// The four constants are PNG images inlined as data URIs, so IconPath can hand the view a
		/// ready image source without file or network access. Which one is chosen depends only on
		/// the percentage bands in IconPath.
		/// </summary>
		private const string base64Empty = "data:image/png;base64,iVBORw0KGgoAAAANSUhEUgAAADQAAABVCAYAAAAG0McUAAAACXBIWXMAABcSAAAXEgFnn9JSAAAAGXRFWHRTb2Z0d2FyZQBBZG9iZSBJbWFnZVJlYWR5ccllPAAAAwhJREFUeNrsm4GKozAQhtOxeLQgCB4WpcI+Wh/tXmsPFgq39NiyhQVhCwvFS44RvF6jSYwxExwQS9d28/mP/0yiXTVNw6aO1Y/XjO+S5rA/Tv2/wAFMxHcV3zL+OiEPxKPkW4SvK9JAXJEt3+WdtzaYfmQV2j94r8I0pAXUGsGDP0WYhnSAOkYgixzTkYxCu44R6KSjf0D8zMd8VygcmvBjUwoKPWkca90gwLI6icQIZBFjenqr0JPBZ3JMU7+A+KByPOO6YdXGwRLM2EFZ6/NsKVQq2PRQFF4AYf7nFsaS2OjzYCYj6FN6PiADmx60cf6d5ZwKTTG/yccUWxihjsj3zQRA0ZgTBYYwk04B0MZjlwrtDIvo5GYDhurkbPpITIotGBpBxNxENSkQ5nXG3IX2ogq4yGuXxRY01LFdRCcptjoKFWy+UC62oKhOOpM63WK7s6lQxeYPpZktKKiTOSii1ma2KgqVzJ8YbIlgQJ3SE3WUTzB40OKYqCRdRl4P5OyZ+RlSC1+5uCXpMoAFFsEBrXv6tsLzsZ+bw/5D1RSKmVsdlfjGt4/BlJuxqzbpwjOVa6ggdMmUvUCE1JGqdK9QzuhF+RAIm76UINA/KoGnXbWxStBRJyMMFLd31FuFvgfQJGRdoCwAoFRMeQDTLWZhRApEnU0WiQDaBgS0hYDSTcQGiLU6y4x1AVqAFiB9oK+QgJaFxgXIcaxxJT8KhOe2xrlQHghQLVLuM6CMuwqgOiCgGprDXtShawg0YvG+dbn3AHguXdu+BAXEpboRh/riDPV9YT0RBjr91ymgOZwJwtR87BdZ6yNIb8SAXqW9HF5LR0Iwv/mYP3ubU7wReyaSaielbpsf+MvzDkI0Ai+604cXTzuIv5cFXh7qQPiBZ8+ghBP/vL9utKbg3V/be5BmzzJltNcU8Dd2cz2qKUzqNASjBYRQYnYrfiGcOEyxY9vWKI3RZNUH7zpP+bTjDVV5U1FlNNAdmHj8eGNRkTfRKOuCWAHqgLXPOJg8333Fmnfpcy/V+CPAAEVT5VgKYc4mAAAAAElFTkSuQmCC";
		private const string base64One = "data:image/png;base64,iVBORw0KGgoAAAANSUhEUgAAADQAAABVCAYAAAAG0McUAAAACXBIWXMAABcSAAAXEgFnn9JSAAAAGXRFWHRTb2Z0d2FyZQBBZG9iZSBJbWFnZVJlYWR5ccllPAAAAyZJREFUeNrsm1GOmzAQhp0hSpVISJGoiEBBzQ26N+geIUfgBt0jpCfo9gbkJtkbZG/QSH3ap/S1L3RcTSqahmCMMR6LX0JEWdj1xz+eGRvtpCxL0bcmxY8IT2GZr7/3/bfAAkyApwyPCD+H7IFQKR4Bfc5YA6EjCzzFla/mFH5sHVrf+C6jMOQFdEkEN34UUBjyAaokgjrFFI5sHFpVEkGbcHQPCJ/8DE+JwqUhXrvk4NCmxbXGEwQYdiesSQR1mlF4OuvQRuOemMLULSAcVExPvK2MpnEwBNN1UMb6PFMOpQppukmJE0AU/7GBsYQm+jwYKBHcc3o4II003ZjG8XemQzrUx/om7lJsoYM7Mt7nPQAFXR4UaML0ugSgND6z6dBKs4j2nmxA051Y9K9Qp9iCZiIIhB1lvQJRXEfCnlpvqoCNuLZZbKGFO6aLaC/Fto1DiRhOysUWFN1ZDuROtdiuTDqUieGltLIFBXciC0XU2MpWxaFUuKPGlgga3EkdcUf5AYMDLY6OS7XbyNOGmH0Tbqo2hU9svJK0KRCeyTug6Z2+LXF87G9lvj6rJoVk4FZHRe/wODeG3IBdtU4XHqnMoYTRlEnvAjFyp9ala4diwU/pTSBq+pYMgf5xCRztqrVdgoo7EWOg2eWN+sWh9x40CVEVKPIAaCmXPEDhNhN+aAlMM1udQgm08AhoAR6Fm9QcmLU644p1BBqBRqD2QL98Aho3Gkcgy5pit/3gUYN6lhuNOR6fPQF6kSF39CjijhLo4BHQ4U/axnkkXfrInabM15NLlis8cGdfTds+ABV/geg9y54xzAkZDteFdccYaPdfp0D/Y/qNY+3BsRd1rY8k/ckM6Km2l6O5lDOC+YJjPjYuH7AuPTNoh2SoPSp123ihtPHFYZhXPLZtlw9butE1yTme33qlfxeIbnh0DOokx3Q9b5QXeBWovSNh9nAPptWeAiYKOa++DgQj6+OuLsy0gAhKrm5lBvxkMcTyS1ujNEadXR8Ey6kIf+hx4ssH96ziSmegK7Ang2upE4EUbUGMAFXANpTmtxrh+Eqr5qJpwqvotwADAOel23ZY+cD8AAAAAElFTkSuQmCC";
		private const string base64Two = "data:image/png;base64,iVBORw0KGgoAAAANSUhEUgAAADQAAABVCAYAAAAG0McUAAAACXBIWXMAABcSAAAXEgFnn9JSAAAAGXRFWHRTb2Z0d2FyZQBBZG9iZSBJbWFnZVJlYWR5ccllPAAAAzFJREFUeNrsm/9t2kAUx48DIaWSJSokIxAobBA2gA1KN/AGZQRngtINnA0yAtmATNAg9a/+lU7gvlc9Vy7l8Nncne+d/CRkRCC5j7/fez8OpZfnubAdvezHGC5RnszfbP8t6QCmD5cFPMbwPGIPBDGDR5+eL1gDgSIf4BKXXroj+7FVaH7htQXZkBdQkQgu/KhPNuQDVEoEqojJjmwUmpQSQR07+gcEd34Il6nGWyN474iDQssa7zWeIKRhdSJFIlDFkOzprULLBp+JyaZ+AcGiYrrjdcNoGpeGYG5dlLE+z5RCM400XRVTL4DI/7GBtUQm+jzZUiK4pnR7QA3SdGUah985a1MhG/NNfEuxlTeog36/swDUv+VGyYYwVkcASuNDlwpNGhZR68lGNlQnFvYjalJsZcNE0BduYmEViHw9Fu6i9qGKdOFrl8VW1lDHdBG1UmzrKDQV7YV2sZWa6oxaUqdcbCcmFVqI9kNrspUa6owdFFFjk62OQjPhT1S2RLJCnZkn6mjfYOlBi9NEJeUx8qDCsz+Fn6FM4T0XX0m6DCkCi+CABoqEsIFL6vna93kyf9ZNCgiz9hwIO//nSsuROmsG7rqHtSY6eyhltGXSq0CM1FGqdK7QjmFiSy8CASlusk8Mgf5RSTLdO0qV/rQ+pM535jX1M9alQqEkgCYhKSv0hl4MAOqjJLuFAIOxRcttA+pNNwi0CghoJUU7x7u24kEya3W6ibUD6oA6oPpAp5CAuoPGDshxDKDbxl5uFAjP+4AGoy+BAL2g5Y4BOe6IQIeAgA7FCI4qPXCnyZN5r8hyWQDqPJXTdghA2V8gkOq9IGQaJ2A4nBfWlDFQ+l+nQP9j+o1j7YG1Z6rWB0l/MQPaKXs52ksJI5hHWPOxcnyAurRn0A6h1TZa3Ta8EWV88RjmVShOfK+ND1v6oG+Bezyh7aEPRB/YeAaFxwWb832jPeCVoJ48sdnqGkytMwVIFLivvrYEg/UxVdmsERBB4XSLGXDt0GJJ0dZorbHJqQ9964xF+N7ixscbt9dR5WagM7CdwVnqRCBZXRAjQCWwJaX5bQM7vtLUnFVteJ34LcAAFxDrYzkCLUUAAAAASUVORK5CYII=";
		private const string base64Three = "data:image/png;base64,iVBORw0KGgoAAAANSUhEUgAAACsAAABGCAYAAABVN21EAAAACXBIWXMAAAsTAAALEwEAmpwYAAAAGXRFWHRTb2Z0d2FyZQBBZG9iZSBJbWFnZVJlYWR5ccllPAAAAqVJREFUeNrsmlFOwkAQhtcN7+AJqNFXE25APQG9Qeu7idyAvYGb6AHqCYQTiDcw+uoD3gBOgLMy1YoL3ZbZdpowSa0pgX79O/1ndrdivV4L6u38/i308btSEMfFw3sEuynse9S/LYlBDaCGrYt7vrAQY9j6+H8M8AOWsAAWwG6ydVhzVTa1HBvCRSRUJzgxTxmBqiHsnnd8vIIt+Li5XHJRNt3zWRdzufk0AFVV7qHaFRPM6eZg0apcVdNNK5t5qkuMMLfrh0UPjQlz26uyVW5r/xArq2RdWP+fKp6zspXJGlU92MpKKwuqmhPdEdjmGai78KYsWpUiKiTadxqoElZFbmWyhKqmAt0St5TKl7JK0McQnYUOFm9XLPyEplZWCX/RR4c53LoKelWqcCoULsqmwn84FQpZoGri0KuSDTaLhu+ywVy1qasrwWLS90W9Ee8bUcgayipZoejsOB74mFFhMRSvK6RoUXQOHLH6igUUiLQwDXAeYMJAyH/NuWSo6k5X2M7ZMWFzTe65kqmqVnXzyiaMVLWqK7dSgGOoP7A1d1dlI8q6sUzZSPCNbsYnkXrEvHhFmbKh4B9hBjtoAWzXTLG2Bfa7bTWwvZbADlrVIh5hfcIuW8I6P47BjrBmwEi4oOE7To2y8xaAfprpUAl/XsVmfpS1E+RzdsocdpqH1cxT4BcWU+GFKay2WZfiqKrILRP8wIK6JolnzGDH+UUR24wMF2eYZblqhcWJsITJ7U8Kyy1ezXWDoObORrY1MWtvgHOjjw2BhuhO7o0MfCGpWeG9oIVdFyp8VcNDZzw+2Adqwqn5zr0XG3tQUwGkUwUtNVLA6UdFAL3Ci9dl3kKq+qqUgY5wG5YANIVnalvc8AZrgQ/FZqEvsHxs8nBRlI8u8SXAACoia8Ajwe5sAAAAAElFTkSuQmCC";

		/// <summary>
		/// Backing field for PercentageValue. It starts at 0 and holds the value after the setter's
		/// negative clamp.
		/// </summary>
		private double _percentageValue;

		public string Id { get; set; }

		public string Address { get; set; }

		public string Label { get; set; }

		/// <summary>
		/// Position is a struct, so a pin whose position was never set reports latitude 0 and
		/// longitude 0 rather than null.
		/// </summary>
		public Position Position { get; set; }

		public string Url { get; set; }

		public double PercentageValue
		{
			get
			{
				return _percentageValue;
			}
			set
			{
				_percentageValue = value;

				// Only the lower bound is enforced: -5 is stored as 0, while 150 is kept as 150.
				// NaN also passes through, because comparing it with 0 is false.
				if(_percentageValue < 0)
				{
					_percentageValue = 0;
				}
			}
		}

		public string IconPath
		{
			get
			{
				// The bands include their upper limit: 0 to 20 gives base64Empty, above 20 up to
				// 35 gives base64One, above 35 up to 50 gives base64Two, and anything higher gives
				// base64Three. For example, 35 picks base64One but 35.1 picks base64Two, and NaN
				// fails every test and falls through to base64Three.
				if (PercentageValue <= 20)
				{
					return base64Empty;
				}
				else if (PercentageValue <= 35)
				{
					return base64One;
				}
				else if (PercentageValue <= 50)
				{
					return base64Two;
				}
				else
				{
					return base64Three;
				}
			}
		}

		public string AdditionalInfo
		{
			get
			{
				// Uses the current culture's default double formatting, so 42.5 becomes "42.5%"
				// where the decimal separator is a dot and "42,5%" where it is a comma. A negative
				// value that was clamped shows "0%".
				return $"{PercentageValue}%";
			}
		}

		public bool IsVisible { get; set; }
	}
}
