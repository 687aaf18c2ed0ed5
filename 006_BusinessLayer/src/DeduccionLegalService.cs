/*
 * Manages legal deduction records for the company in the caller's token. Add maps the create DTO
 * and stamps the company, creator and modifier ids. Update loads the stored record, refuses it
 * when its company differs from the token's, maps the edit DTO onto it and saves it. The list
 * returns only the token company's records, oldest creation date first.
 */
using AutoMapper;
using BusinessLayer.Generico;
using DataLayer;
using Domain;
using Domain.DTOs.DeduccionLegal;


namespace BusinessLayer
{
    public class DeduccionLegalService : GenericService<DeduccionLegal>, IDeduccionLegalService
    {
        private readonly IDeduccionLegalRepository _deduccionLegalRepository;
        private readonly IMapper _mapper;

        public DeduccionLegalService(IDeduccionLegalRepository deduccionLegalRepository, IMapper mapper) : base(deduccionLegalRepository)
        {
            _deduccionLegalRepository = deduccionLegalRepository;
            _mapper = mapper;
        }
        public async Task Add(DeduccionLegalDTOCreate deduccionLegalDTOCreate, TokenInfo tokenInfo)
        {
            var deduccionLegal = _mapper.Map<DeduccionLegal>(deduccionLegalDTOCreate);
            deduccionLegal.IdEmpresa = Guid.Parse(tokenInfo.IdEm);
            deduccionLegal.IdUsuarioCreacion = Guid.Parse(tokenInfo.IdUs);
            deduccionLegal.IdUsuarioModificacion = Guid.Parse(tokenInfo.IdUs);
            await _deduccionLegalRepository.Add(deduccionLegal);
        }

        public async Task Update(Guid id, DeduccionLegalDTOEdit deduccionLegalDTOEdit, TokenInfo tokenInfo)
        {
            var model = await _deduccionLegalRepository.GetById(id);
            // A record from another company raises UnauthorizedAccessException before any field
            // changes.
            if (model.IdEmpresa != Guid.Parse(tokenInfo.IdEm))
                throw new UnauthorizedAccessException();

            // Mapping onto the loaded instance changes it in place, so fields that the DTO does
            // not map keep their stored values.
            var deduccionLegal = _mapper.Map(deduccionLegalDTOEdit, model);
            deduccionLegal.IdEmpresa = Guid.Parse(tokenInfo.IdEm);
            deduccionLegal.IdUsuarioModificacion = Guid.Parse(tokenInfo.IdUs);

            await _deduccionLegalRepository.Update(deduccionLegal);
        }

        public async Task<DeduccionLegalDTOView> GetBy(Guid id)
        {
            return await _deduccionLegalRepository.GetByProjected<DeduccionLegalDTOView>(id);
        }

        public IEnumerable<DeduccionLegalDTOView> GetAll(TokenInfo tokenInfo)
        {
            return _deduccionLegalRepository.GetAllProjected<DeduccionLegalDTOView>().Where(x => x.IdEmpresa == Guid.Parse(tokenInfo.IdEm)).OrderBy(x => x.FechaCreacion).ToList();
        }
    }
}
