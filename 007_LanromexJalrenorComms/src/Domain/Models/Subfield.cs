/*
 * Decodes one bit field of a vehicle data identifier's response into a scaled number and display
 * text, and raises change notifications for it. TrySetCurrentValue is the entry point: it takes a
 * response payload, skips decoding when the bytes match the last ones, and otherwise extracts the
 * bits from MostSigBit down to LeastSigBit. Single-value identifiers decode inline, while other
 * identifier types go through setValueForBitmappedAndPacketed and the Convert helpers. Maps,
 * Ranges and EnumeratedValues turn raw numbers into text, and MapErr carries the outcome of the
 * last map lookup between calls. Read and ReadAsync send the request through the module and report
 * either the error code's name or the current text.
 */
using Lanromex.Jalrenor.Comms.Domain.Contracts;
using Lanromex.Jalrenor.Comms.Domain.Enumerations;
using Lanromex.Jalrenor.Comms.Domain.Events;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Numerics;
using System.Text;
using System.Threading.Tasks;

namespace Lanromex.Jalrenor.Comms.Domain.Models
{
	public class Subfield : ISubField, INotifyPropertyChanged
	{
		public Subfield() { MapErr = false; }

		public IDataIdentifier DataIdentifier { get; set; }
		public int LeastSigBit { get; set; }
		public int MostSigBit { get; set; }
		public double Numerator { get; set; }
		public double Denominator { get; set; }
		public double Offset { get; set; }
		public double HighRange { get; set; }
		public double LowRange { get; set; }
		public string Units { get; set; }
		public DisplayType DisplayType { get; set; }
		public bool IsEnabledForDatalogger { get; set; }
		public DataType DataType { get; set; }
		public int ConverterID { get; set; }
		public byte[] CurrentValue { get; set; }
		public double CurrentDoubleValue { get; set; }
		public string CurrentStringValue { get; set; }
		public string Name { get; set; }
		public string SimpleName { get; set; }
		/// <summary>
		/// Set by DoMapInterpolation when no pair of map points brackets the value. It stays set
		/// until the next map lookup, so an unchanged payload still raises the error event.
		/// </summary>
		private bool MapErr;

		public event PropertyChangedEventHandler PropertyChanged;

		public List<Range> Ranges { get; set; }
		public List<Point> Maps { get; set; }
		/// <summary>
		/// Keyed by long, but ConvertEnumerated looks up the value truncated to int, so a mapped
		/// value of 2.7 finds key 2.
		/// </summary>
		internal Dictionary<long, string> EnumeratedValues = new Dictionary<long, string>();

		#region METHODS

		#region FUNCTIONALITY
		/// <summary>
		/// Reads value from vehicle into subfield
		/// </summary>
		/// <returns>Status of response</returns>
		public string Read()
		{
			// Only the response code is used here. The text returned is whatever
			// CurrentStringValue already holds, with Units appended after a space and no trimming.
			var response = DataIdentifier.Module.ReadDataIdentifier(DataIdentifier);
			if (response.NegativeResponseCode != Enumerations.NegativeResponseCode.Success)
				return response.NegativeResponseCode.ToString();
			return string.Format("{0} {1}", CurrentStringValue, Units);
		}
		/// <summary>
		/// Reads value from vehicle into subfield
		/// </summary>
		/// <returns>Status of response</returns>
		public async Task<string> ReadAsync()
		{
			// Same as Read, except the result is trimmed, so empty Units leaves no trailing space.
			var response = await DataIdentifier.Module.ReadDataIdentifierAsync(DataIdentifier);
			if (response.NegativeResponseCode != Enumerations.NegativeResponseCode.Success)
				return response.NegativeResponseCode.ToString();
			return string.Format("{0} {1}", CurrentStringValue, Units).Trim();
		}
		/// <summary>
		/// Returns false only for a non-success response, which leaves every value untouched. Every
		/// success returns true, even when decoding stops early on a map or range result.
		/// </summary>
		public bool TrySetCurrentValue(VehicleMessage response)
		{
			if (response.NegativeResponseCode == NegativeResponseCode.Success)
			{
				var data = response.Payload;
				// An identical payload skips decoding and only raises events, chosen by whether
				// Ranges exists or whether the last map lookup failed.
				if (CurrentValue != null && data.SequenceEqual(CurrentValue))
				{
					if (Ranges != null)
						NotifyPropertyChanged("RangeEnumOrMapErr");
					else if (MapErr)
						NotifyPropertyChanged("RangeEnumOrMapErr");
					else
						NotifyValueChanged();

					return true;
				}
				else
					CurrentValue = data;

				if (DataIdentifier.DidType == DidType.single_value)
				{
					// Bytes are joined high byte first, so [0x12, 0x34] gives 0x1234. An empty
					// payload throws at this index.
					BigInteger currentdata = CurrentValue[0];
					double val = 0;
					for (int i = 1; i < CurrentValue.Length; i++)
					{
						currentdata = currentdata << 8;
						currentdata = currentdata | CurrentValue[i];
					}

					// The mask gets MostSigBit - LeastSigBit + 1 ones. With LeastSigBit 4 and
					// MostSigBit 7 it is 0xF, so 0x1234 >> 4 = 0x123, which masks to 0x3. If
					// MostSigBit is not above LeastSigBit, the mask is a single bit.
					BigInteger mask = 1;
					for (int i = 0; i < MostSigBit - LeastSigBit; i++)
					{
						mask = (mask << 1) + 1;
					}
					currentdata >>= LeastSigBit;
					currentdata &= mask;

					switch (DataType)
					{
						case DataType.enumerated:
							val = (double)currentdata;
							// Enumerated maps use step lookup (unsig false). EnumeratedValues
							// starts as an empty dictionary, so unless it is replaced with null,
							// the mapped value goes through ConvertEnumerated.
							if (Maps != null)
							{
								val = DoMapInterpolation(val, false);
								if (MapErr)
								{
									CurrentStringValue = "Unknown";
								}
								else
								{
									if (EnumeratedValues == null)
										CurrentStringValue = val.ToString("0.00").Replace("\0", "");
									else
										ConvertEnumerated(val);
								}
							}
							else
								ConvertEnumerated(val);
							break;
						case DataType.signed:
							long data64 = (long)currentdata;
							// The field's top bit is its sign, whatever its width. For example, 0xF
							// over bits 4..7 and 0xFF over bits 0..7 both become -1.
							var signShift = 63 - (MostSigBit - LeastSigBit);
							data64 = (data64 << signShift) >> signShift;
							// RdsService picks the formula: with it, Offset is added before
							// scaling, otherwise after. Raw 10 with Offset 5, Denominator 2 and
							// Numerator 1 gives 7.5 versus 10. A zero Denominator yields infinity
							// or NaN rather than an exception.
							if (VirtualNetwork.Instance.VehicleInformation.ResponseInfo.RdsService)
								CurrentDoubleValue = ((data64 + Offset) / Denominator) * Numerator;
							else
								CurrentDoubleValue = ((data64 / Denominator) * Numerator) + Offset;
							CurrentStringValue = CurrentDoubleValue.ToString("0.00").Replace("\0", "");
							break;
						case DataType.unsigned:
						// Float fields are scaled from the extracted bits read as an integer. The
						// bits are not reinterpreted as an IEEE value.
						case DataType.@float:
							val = (double)currentdata;
							if (DataType == DataType.unsigned)
							{
								// Maps take precedence over Ranges. A range match or a failed map
								// lookup ends the method here with only the RangeEnumOrMapErr
								// event. A successful map lookup continues to scaling with the
								// mapped value.
								if (Maps != null)
								{
									val = DoMapInterpolation(val, true);
									if (MapErr)
									{
										CurrentStringValue = "Unknown";
										NotifyPropertyChanged("RangeEnumOrMapErr");
										return true;
									}
								}
								else if (Ranges != null)
								{
									DoRangeInterpolation(val);
									NotifyPropertyChanged("RangeEnumOrMapErr");
									return true;
								}
							}
							if (VirtualNetwork.Instance.VehicleInformation.ResponseInfo.RdsService)
								CurrentDoubleValue = ((val + Offset) / Denominator) * Numerator;
							else
								CurrentDoubleValue = ((val / Denominator) * Numerator) + Offset;
							// Single-value results are shown with two decimals. The Convert
							// helpers used by setValueForBitmappedAndPacketed use default number
							// formatting instead.
							CurrentStringValue = CurrentDoubleValue.ToString("0.00").Replace("\0", "");
							break;
						case DataType.ascii:
							// Ascii and bytes here use the whole payload, not the masked field.
							ConvertAscii();
							break;
						case DataType.bytes:
							ConvertBytes(CurrentValue);
							break;
						case DataType.bcd:
							ConvertBcd(currentdata);
							break;
						default:
							break;
					}
					NotifyValueChanged();
				}
				else
					setValueForBitmappedAndPacketed();
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Uses the same byte join as the single-value path. The mask is built as length ones,
		/// moved up to LeastSigBit, applied, then shifted down, which gives the same result as
		/// shifting first and masking after. Signed, unsigned and float values go through the
		/// Convert helpers here.
		/// </summary>
		private void setValueForBitmappedAndPacketed()
		{
			BigInteger currentdata = CurrentValue[0];
			double val = 0;
			BigInteger mask = 0;
			for (int i = 1; i < CurrentValue.Length; i++)
			{
				currentdata <<= 8;
				currentdata |= CurrentValue[i];
			}
			var length = MostSigBit - LeastSigBit + 1;
			for (int i = 0; i < length; i++)
			{
				mask <<= 1;
				mask |= 0x01;
			}
			mask <<= LeastSigBit;
			currentdata &= mask;
			currentdata >>= LeastSigBit;


			switch (DataType)
			{
				case DataType.enumerated:
					val = (double)currentdata;
					if (Maps != null)
					{
						val = DoMapInterpolation(val, false);
						if (MapErr)
							CurrentStringValue = "Unknown";
						else
						{
							if (EnumeratedValues == null)
								CurrentStringValue = val.ToString("0.00").Replace("\0", "");
							else
								ConvertEnumerated(val);
						}
					}
					else
						ConvertEnumerated(val);
					break;
				case DataType.signed:
					ConvertSigned(currentdata);
					break;
				case DataType.unsigned:
					val = (double)currentdata;
					if (Maps != null)
					{
						val = DoMapInterpolation(val, true);
						if (MapErr)
						{
							CurrentStringValue = "Unknown";
							NotifyPropertyChanged("RangeEnumOrMapErr");
							return;
						}
					}
					else if (Ranges != null)
					{
						DoRangeInterpolation(val);
						NotifyPropertyChanged("RangeEnumOrMapErr");
						return;
					}
					ConvertUnsigned(val);
					break;
				case DataType.@float:
					ConvertFloat(currentdata);
					break;
				case DataType.ascii:
					ConvertAscii();
					break;
				case DataType.bytes:
					// The field's bytes high byte first, with no sign byte: 0xABCD shows as
					// [ AB,CD ].
					ConvertBytes(currentdata.ToByteArray(isUnsigned: true, isBigEndian: true));
					break;
				case DataType.bcd:
					ConvertBcd(currentdata);
					break;
				default:
					break;
			}
			NotifyValueChanged();
		}

		/// <summary>
		/// The first value of tempString is discarded because TryGetValue overwrites it. A missing
		/// key shows Unknown, while CurrentDoubleValue keeps the raw or mapped number.
		/// </summary>
		private void ConvertEnumerated(double data)
		{
			CurrentDoubleValue = data;
			string tempString = Convert.ToString(CurrentDoubleValue);
			if (EnumeratedValues.TryGetValue((int)data, out tempString))
			{
				CurrentStringValue = tempString.Replace("\0", "");
			}
			else
				CurrentStringValue = "Unknown";
		}

		/// <summary>
		/// Uses the same sign extension as the single-value path, so a 4-bit field 0xF becomes -1
		/// before scaling.
		/// </summary>
		private void ConvertSigned(BigInteger data)
		{
			long data64 = (long)data;
			var signShift = 63 - (MostSigBit - LeastSigBit);
			data64 = (data64 << signShift) >> signShift;

			if (VirtualNetwork.Instance.VehicleInformation.ResponseInfo.RdsService)
				CurrentDoubleValue = ((data64 + Offset) / Denominator) * Numerator;
			else
				CurrentDoubleValue = ((data64 / Denominator) * Numerator) + Offset;

			CurrentStringValue = Convert.ToString(CurrentDoubleValue).Replace("\0", "");
		}

		private void ConvertUnsigned(double data)
		{
			if (VirtualNetwork.Instance.VehicleInformation.ResponseInfo.RdsService)
				CurrentDoubleValue = ((data + Offset) / Denominator) * Numerator;
			else
				CurrentDoubleValue = ((data / Denominator) * Numerator) + Offset;

			CurrentStringValue = Convert.ToString(CurrentDoubleValue).Replace("\0", "");
		}

		private void ConvertFloat(BigInteger data)
		{
			if (VirtualNetwork.Instance.VehicleInformation.ResponseInfo.RdsService)
				CurrentDoubleValue = (((double)data + Offset) / Denominator) * Numerator;
			else
				CurrentDoubleValue = (((double)data / Denominator) * Numerator) + Offset;

			CurrentStringValue = Convert.ToString(CurrentDoubleValue).Replace("\0", "");
		}

		/// <summary>
		/// Decodes the full CurrentValue as UTF-8 and drops NUL characters. CurrentDoubleValue is
		/// reset to 0.
		/// </summary>
		private void ConvertAscii()
		{
			CurrentDoubleValue = 0;
			CurrentStringValue = System.Text.Encoding.UTF8.GetString(CurrentValue, 0, CurrentValue.Length).Replace("\0", "");
		}

		/// <summary>
		/// BitConverter gives hyphen-separated hex pairs, which become text like [ 0A,FF ].
		/// CurrentDoubleValue is left unchanged.
		/// </summary>
		private void ConvertBytes(byte[] dataBytes)
		{
			CurrentStringValue = @"[ " + BitConverter.ToString(dataBytes).Replace("-", ",") + " ]";
		}
		/// <summary>
		/// Each byte adds two decimal digits, high nibble first, so 0x12 0x34 gives 1234. That
		/// number is then scaled like the other numeric types.
		/// </summary>
		private void ConvertBcd(BigInteger data)
		{
			int val = 0;
			foreach (var dataByte in data.ToByteArray(isUnsigned: true, isBigEndian: true))
			{
				val *= 100;
				val += 10 * (dataByte >> 4);
				val += (dataByte & 0x0F);

			}
			if (VirtualNetwork.Instance.VehicleInformation.ResponseInfo.RdsService)
				CurrentDoubleValue = ((val + Offset) / Denominator) * Numerator;
			else
				CurrentDoubleValue = ((val / Denominator) * Numerator) + Offset;
			CurrentStringValue = Convert.ToString(CurrentDoubleValue).Replace("\0", "");
		}

		private void NotifyValueChanged()
		{
			NotifyPropertyChanged("CurrentValue");
			NotifyPropertyChanged("CurrentStringValue");
			NotifyPropertyChanged("CurrentDoubleValue");
		}

		/// <summary>
		/// Raised only when subscribers exist. The event args carry the identifier's Id and the
		/// current double along with the property name.
		/// </summary>
		private void NotifyPropertyChanged(string propertyName = "")
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new DataIdentifierChangedEventArgs(DataIdentifier.Id, propertyName, CurrentDoubleValue));
		}

		private double DoMapInterpolation(double data, bool unsig)
		{
			// Sorts the shared Maps list in place by X, then walks adjacent pairs, and the first
			// pair whose X span holds the value decides the result. A value outside all spans, an
			// empty list or a single point sets MapErr and returns 0.
			Maps.Sort((x, y) => x.X.CompareTo(y.X));
			Point last = null;
			bool first = true;
			MapErr = false;
			foreach (Point point in Maps)
			{
				//Check for first time
				if (!first)
				{
					//If data is encapsulated in these points
					if ((last.X <= data) && data <= point.X)
					{
						// Unsigned: equal X values give the lower point's Y, otherwise the value
						// is interpolated linearly, so points (0,0) and (10,100) map 4 to 40.
						// Enumerated: equal Y values give that Y. Differing Y values match only on
						// an exact X, so with (1,10),(2,20) the value 2 gives 20, while 1.5 moves
						// on to the next pair and fails if none holds it.
						if (unsig && (point.X == last.X))
							data = last.Y;
						else if (!unsig && (point.Y != last.Y))
						{
							if (data == point.X)
								data = point.Y;
							else if (data == last.X)
								data = last.Y;
							else
							{
								last = point;
								continue;
							}
						}
						else
							data = unsig ? (((point.Y - last.Y) / (point.X - last.X)) * (data - last.X)) + last.Y : last.Y;
						return data;
					}
				}
				last = point;
				first = false;
			}
			MapErr = true;
			return 0;
		}

		/// <summary>
		/// Ranges are checked in list order with inclusive bounds, so where ranges overlap the
		/// first one wins. No match shows Unknown. CurrentDoubleValue is not updated.
		/// </summary>
		private void DoRangeInterpolation(double data)
		{
			foreach (Range range in Ranges)
			{
				if (range.Min <= data && data <= range.Max)
				{
					CurrentStringValue = range.Value.Replace("\0", "");
					return;
				}
			}
			CurrentStringValue = "Unknown";
		}
		#endregion
		#endregion
	}
}
