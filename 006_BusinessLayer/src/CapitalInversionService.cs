/*
 * Keeps capital investment records for the company named in the caller's token and tracks how much
 * of each investment is still available. Add starts the available amount equal to the full
 * investment amount. Update moves the available amount by the change in the investment amount.
 * GetBy and GetAll return projected view objects that belong to the caller's company. Every method
 * reads the company and user ids from TokenInfo through Guid.Parse, which throws a FormatException
 * on a malformed id.
 */
using AutoMapper;
using BusinessLayer.Generico;
using DataLayer;
using Domain;
using Domain.DTOs.CapitalInversion;
using System.Linq.Expressions;

namespace BusinessLayer
{
    public class CapitalInversionService : GenericService<CapitalInversion>, ICapitalInversionService
    {
        private readonly ICapitalInversionRepository _capitalInversionRepository;
        private readonly IMapper _mapper;

        public CapitalInversionService(ICapitalInversionRepository capitalInversionRepository, IMapper mapper)
            :base(capitalInversionRepository)
        {
            _capitalInversionRepository = capitalInversionRepository;
            _mapper = mapper;
        }

        public async Task Add(CapitalInversionDTOCreate capitalInversionDTOCreate, TokenInfo TokenInfo)
        {
            var capitalInversion = _mapper.Map<CapitalInversion>(capitalInversionDTOCreate);
            capitalInversion.IdUsuarioCreacion = Guid.Parse(TokenInfo.IdUs);
            capitalInversion.IdEmpresa = Guid.Parse(TokenInfo.IdEm);
            // A new record starts fully available: RubroInversion 500 gives MontoDisponible 500.
            capitalInversion.MontoDisponible = capitalInversion.RubroInversion;
            capitalInversion.IdUsuarioModificacion = Guid.Parse(TokenInfo.IdUs);
            await _capitalInversionRepository.Add(capitalInversion);
        }

        public async Task Update(Guid id, CapitalInversionDTOEdit capitalInversionDTOEdit, TokenInfo TokenInfo)
        {
            var capitalInversion = await _capitalInversionRepository.GetById(id);
            // A record owned by another company throws the same exception as an id that does not
            // exist.
            if (capitalInversion == null || capitalInversion.IdEmpresa != Guid.Parse(TokenInfo.IdEm))
            {
                throw new KeyNotFoundException();
            }
            // This is read before mapping because the map writes the DTO onto this same entity,
            // and the previous amount would then be lost.
            decimal rubroAnterior = capitalInversion.RubroInversion;
            var capInvMapper = _mapper.Map(capitalInversionDTOEdit, capitalInversion);
            
            // The available amount moves by the same difference as the investment. For example,
            // going from 500 to 800 adds 300, going from 500 to 200 subtracts 300, and equal
            // values leave it unchanged.
            if (capitalInversionDTOEdit.RubroInversion > rubroAnterior)
            {
                decimal differnceAmount = capitalInversionDTOEdit.RubroInversion - rubroAnterior;
                capInvMapper.MontoDisponible += differnceAmount;
            }else if (rubroAnterior > capitalInversionDTOEdit.RubroInversion)
            {
                decimal differnceAmount = rubroAnterior - capitalInversionDTOEdit.RubroInversion;
                capInvMapper.MontoDisponible -= differnceAmount;
            }
            // The company is set again from the token after mapping, so the saved record stays
            // under the caller's company whatever the map wrote.
            capInvMapper.IdEmpresa = Guid.Parse(TokenInfo.IdEm);
            capInvMapper.IdUsuarioModificacion = Guid.Parse(TokenInfo.IdUs);
            await _capitalInversionRepository.Update(capInvMapper);
        }

        public async Task<CapitalInversionDTOView> GetBy(Guid id, TokenInfo tokenInfo)
        {
            var capitalInversion = await _capitalInversionRepository.GetByProjected<CapitalInversionDTOView>(id);
            // Unlike Update, this returns null instead of throwing when the record is missing or
            // belongs to another company.
            if (capitalInversion == null || capitalInversion.IdEmpresa != Guid.Parse(tokenInfo.IdEm))
            {
                return null;
            }
            return capitalInversion;
        }

        public IEnumerable<CapitalInversionDTOView> GetAll(TokenInfo tokenInfo)
        {
            // Only rows whose projected IdEmpresa matches the token's company are returned, and
            // they come back as a list.
            return _capitalInversionRepository
                .GetAllProjected<CapitalInversionDTOView>()
                .Where(x=> x.IdEmpresa == Guid.Parse(tokenInfo.IdEm)).ToList();
        }
    }
}
