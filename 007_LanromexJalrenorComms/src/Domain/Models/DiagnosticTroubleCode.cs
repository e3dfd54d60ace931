/*
 * Builds a trouble-code record from a numeric code, a failure type and a status byte by looking
 * these up in the static lists of TroubleCodeService, then loads articles for the current vehicle.
 * The constructor does every lookup, in order: it formats Id first because the code lookup matches
 * on it, and it sets DisplayId before the article query, which uses it. The Name property then
 * joins DisplayId, FailureType and StatusByte in a layout chosen by specification and on-demand
 * flag.
 */
using Lanromex.Jalrenor.Comms.Domain.Services;
using Lanromex.Jalrenor.Data.Zentanix.Models;
using System.Collections.Generic;
using System.Linq;

namespace Lanromex.Jalrenor.Comms.Domain.Models
{
    public class DiagnosticTroubleCode
    {
        /// <summary>
        /// Holds the upper-cased value set by the constructor, so the exact comparison with "GGDS"
        /// in Name works whatever case the caller passed.
        /// </summary>
        public string Specification;

        public string Id { get; set; }
        /// <summary>
        /// Example: DisplayId "P0123", FailureType "1A", StatusByte "2F" gives "P0123:1A:2F" for
        /// GGDS, "P0123:1A" for GGDS on demand or other specifications, and "P0123" for other
        /// specifications on demand. A null DisplayId interpolates as empty, giving ":1A".
        /// </summary>
        public string Name
        {
            get 
            {
                //for GGDS
                if (Specification=="GGDS")
                {
                    if (IsOnDemand)
                    {
                        return $"{DisplayId}:{FailureType}";
                    }
                    else
                    {
                        return $"{DisplayId}:{FailureType}:{StatusByte}";
                    }

                }
                else
                {
                    //KWP
                    if (IsOnDemand)
                    {
                        return DisplayId;
                    }
                    else
                    {
                        return $"{DisplayId}:{FailureType}";
                    }

                }
              
            }
        }
        public string DisplayId { get; set; }
        public string Title { get; set; }
        public string FailureType { get; set; }
        public string FailureTypeDescription { get; set; }
        /// <summary>
        /// The constructor assigns StatusByte from its argument, so this default is replaced on
        /// every instance it builds.
        /// </summary>
        public  string StatusByte { get; set; } = "00";
        public string StatusByteDescription { get; set; } = "";

        public bool IsOnDemand { get; set; }

        public List<Article> Articles { get; private set; }

        public DiagnosticTroubleCode(int code, string failureType, string statusbyte,bool isFormat04Supported,string specification, bool onDemand =false)
        {
            // X4 pads to at least four upper-case hex digits, e.g. code 291 gives "0x0123". Every
            // lookup below compares ids ignoring case.
            Id = $"0x{code:X4}";
            FailureType = failureType;
            StatusByte = statusbyte;
            // A null specification throws here.
            Specification = specification.ToUpper();
            IsOnDemand = onDemand;

            var dtc = TroubleCodeService.TroubleCodeList.FirstOrDefault(n => n.Specification.Equals(Specification, System.StringComparison.CurrentCultureIgnoreCase) && n.Id.Equals(Id, System.StringComparison.CurrentCultureIgnoreCase));
                        

            // When format 04 is supported, the result of the specification lookup above is
            // discarded, even if this lookup finds nothing.
            if (isFormat04Supported)
            {
                //format 04 lookup replaces the specification lookup
                dtc = TroubleCodeService.TroubleCodeList.FirstOrDefault(y => y.Specification.Equals("FORMAT_04", System.StringComparison.CurrentCultureIgnoreCase) && y.Id.Equals(Id, System.StringComparison.CurrentCultureIgnoreCase));
            }

            // With no match, Title and DisplayId stay null, and the null DisplayId is passed to
            // the article query.
            if (dtc != null)
            {
                Title = dtc.Title;
                DisplayId = dtc.DisplayId;
            }

            //failure type description is not looked up for GDS
            if (Specification != "GDS")
            {
                //Failure types are from their own class
              
                var failure = TroubleCodeService.FailureTypeList.FirstOrDefault(ft => ft.Specification.Equals(Specification, System.StringComparison.CurrentCultureIgnoreCase) && ft.Id.Equals("0x" + FailureType, System.StringComparison.CurrentCultureIgnoreCase));
                // The lookup adds the 0x prefix, so FailureType "1A" matches id "0x1A". No match
                // leaves FailureTypeDescription null.
                if (failure != null)
                {
                    FailureTypeDescription = failure.Title;
                }
            }


            //Sbdescription from two structure linklist
            //first step is find stattusbyte linklist
            //second step is find statusbyte item
            //2.5 step is fetch procedure uid for find description
            //third step is find description by procedure uid

            var dtcsb = TroubleCodeService.StatusByteMappingsList.FirstOrDefault(sb => sb.Specification.Equals(Specification, System.StringComparison.CurrentCultureIgnoreCase));
            // Only the first mapping set for the specification is searched.
            if (dtcsb != null)
            {
                // StatusByte "2F" is matched as "0x2F". Any missing link in this chain leaves
                // StatusByteDescription at its empty default.
                var statusbytemapping = dtcsb.StatusBytes.FirstOrDefault(sb => sb.Id.Equals("0x" + StatusByte, System.StringComparison.CurrentCultureIgnoreCase));
                if (statusbytemapping != null)
                {
                    // The mapping's ProcUid is the key into the description list.
                    var sbitem = TroubleCodeService.StatusByteDescriptionList.FirstOrDefault(sbd => sbd.Uid.Equals(statusbytemapping.ProcUid, System.StringComparison.CurrentCultureIgnoreCase));
                    if (sbitem != null)
                    {
                        //paragraphs fetch and add to StatusByteDescription field
                        string para = string.Join(" ", sbitem.Para);

                        // E.g. Title "Test failed" with paragraphs "a" and "b" gives "Test failed
                        // a b".
                        StatusByteDescription = sbitem.Title + " " + para;
                    }
                }
            }

            // load articles relevant to the fault symptom
            var vn = VirtualNetwork.Instance;
            // Reads the shared VirtualNetwork instance and its vehicle VIN, so constructing a code
            // depends on that state being in place.
            Articles = vn.ArticleRepository.GetArticlesForSymptom(
                vn.VehicleInformation.Vin,
                DisplayId);
        }
    }
}
