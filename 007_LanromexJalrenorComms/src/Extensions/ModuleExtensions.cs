using System;
using System.Collections.Generic;
using System.Linq;
using Lanromex.Jalrenor.Comms.Domain.Enumerations;
using Lanromex.Jalrenor.Comms.Domain.Models;
using Lanromex.Jalrenor.Comms.Models;
using Lanromex.Jalrenor.Data.Zentanix.Models;
using Module = Lanromex.Jalrenor.Comms.Domain.Models.Module;
using Network = Lanromex.Jalrenor.Comms.Domain.Models.Network;
using ZentanixModule = Lanromex.Jalrenor.Data.Zentanix.Models.Module;

namespace Lanromex.Jalrenor.Comms.Extensions
{
    /// <summary>
    /// Builds a session module from a module of the vehicle network reply. It gets one data
    /// identifier per DID named by the signals of its node address ("0x%04X"), with one subfield
    /// per signal, scaled and named by the signal's converter.
    /// </summary>
    public static class ModuleExtensions
    {
        public static Module ToModuleMml(this ZentanixModule source, MasterDidList2 didList)
        {
            return source.ToModule(source.Acronym, didList?.Signals?.Signals, didList?.Converters?.Converters, didList?.Dids?.Dids);
        }

        /// <summary>
        /// The signals are already those of the vehicle; the acronyms give the module its name.
        /// </summary>
        public static Module ToModuleRdsService(this ZentanixModule source, List<RdsModuleAcronym> acronyms, List<Converter> converters, List<RdsSignal> signals)
        {
            var name = acronyms.FirstOrDefault(a => a.Acronym == source.Acronym)?.Name ?? source.Acronym;
            return source.ToModule(name, signals, converters, null);
        }

        private static Module ToModule(this ZentanixModule source, string name, IEnumerable<Signal> signals, List<Converter> converters, List<Did> dids)
        {
            var module = new Module
            {
                Name = name,
                Acronym = source.Acronym,
                Address = source.Address,
                Specification = Enum.TryParse(source.Specification, true, out Specification specification) ? specification : Specification.UNKNOWN,
                Equipped = source.Present,
                LogicalNetwork = (Network)source.LogicalNetwork,
                PhysicalNetwork = (Network)source.PhysicalNetwork
            };

            var nodeAddress = $"0x{source.Address:X4}";
            var moduleSignals = (signals ?? Enumerable.Empty<Signal>())
                .Where(s => s.Modules?.Modules.Any(m => string.Equals(m.NodeAddress, nodeAddress, StringComparison.OrdinalIgnoreCase)) == true);

            foreach (var didSignals in moduleSignals.GroupBy(s => s.DidName))
            {
                var did = new DataIdentifier
                {
                    Id = Convert.ToInt32(didSignals.Key, 16),
                    Name = didSignals.Key,
                    SimpleName = didSignals.Key,
                    Specification = Enum.TryParse(didSignals.First().Specification, true, out Specification didSpecification) ? didSpecification : Specification.UNKNOWN,
                    DidType = Enum.TryParse(dids?.FirstOrDefault(d => d.Id == didSignals.Key)?.Type, true, out DidType didType) ? didType : DidType.single_value
                };

                foreach (var signal in didSignals)
                    did.SubFields.Add(signal.ToSubfield(did, converters?.FirstOrDefault(c => c.Id == signal.ConverterId)));

                module.AddDataIdentifier(did);
            }

            return module;
        }

        /// <summary>
        /// A signal type that names no DataType is taken from its converter: enumerated when it
        /// lists values, otherwise unsigned. Without a numeric converter the value is unscaled.
        /// </summary>
        private static Subfield ToSubfield(this Signal signal, DataIdentifier did, Converter converter)
        {
            var scaling = converter?.NumParameters;
            var values = converter?.EnumParameters ?? new List<EnumParameter>();
            var field = new Subfield
            {
                DataIdentifier = did,
                Name = signal.SignalId,
                SimpleName = signal.SignalId,
                LeastSigBit = signal.Lsb,
                MostSigBit = signal.Msb,
                ConverterID = signal.ConverterId,
                Numerator = scaling?.Numerator ?? 1,
                Denominator = scaling?.Denominator ?? 1,
                Offset = scaling?.Offset ?? 0,
                Units = scaling?.Units,
                LowRange = scaling?.RangeLow ?? 0,
                HighRange = scaling?.RangeHigh ?? 0,
                DataType = Enum.TryParse(signal.Type, true, out DataType dataType) ? dataType
                    : values.Count > 0 ? DataType.enumerated : DataType.unsigned
            };

            // Enumerated values are hexadecimal, as "01" or "0x01".
            foreach (var value in values)
                field.EnumeratedValues[Convert.ToInt64(value.Value, 16)] = value.Description;

            return field;
        }
    }
}
