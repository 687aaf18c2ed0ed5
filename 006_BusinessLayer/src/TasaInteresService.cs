/*
 * Stores and lists interest-rate records for the caller's company, using the ids carried in
 * TokenInfo. Add and Update write the company and user ids from the token onto the entity. Update
 * first loads the stored row and rejects it if it belongs to another company. The list methods
 * project rows to the view DTO, keep only the caller's company, and sort newest first.
 */
using AutoMapper;
using Domain;
using Domain.DTOs.TasaInteres;
using BusinessLayer.Generico;
using DataLayer;

namespace BusinessLayer
{
    public class TasaInteresService :GenericService<TasaInteres>, ITasaInteresService
    {
        private readonly ITasaInteresRepository _tasaInteresRepository;
        private readonly IMapper _mapper;
        public TasaInteresService(ITasaInteresRepository tasaInteresRepository, IMapper mapper) : base(tasaInteresRepository)
        {
            _tasaInteresRepository = tasaInteresRepository;
            _mapper = mapper;
        }

        public async Task Add(TasaInteresDTOCreate tasaInteresDTOCreate,TokenInfo TokenInfo)
        {
            TasaInteres resulMap = _mapper.Map<TasaInteres>(tasaInteresDTOCreate);
            // Guid.Parse throws FormatException when a token id is not a valid GUID, so a
            // malformed token fails before anything is saved.
            resulMap.IdEmpresa = Guid.Parse(TokenInfo.IdEm);
            resulMap.IdUsuarioModificacion = Guid.Parse(TokenInfo.IdUs);
            resulMap.IdUsuarioCreacion = Guid.Parse(TokenInfo.IdUs);

            await _tasaInteresRepository.Add(resulMap);
        }

        public async Task Update(Guid id, TasaInteresDTOEdit tasaInteresDTOEdit, TokenInfo TokenInfo)
        {
            var tasaInteresEncontrado = await _tasaInteresRepository.GetById(id);
            // A row owned by a different company raises UnauthorizedAccessException before any
            // field is changed.
            if (tasaInteresEncontrado.IdEmpresa != Guid.Parse(TokenInfo.IdEm))
                throw new UnauthorizedAccessException();
            // Mapping onto the loaded entity instead of a new one keeps the values the edit DTO
            // does not carry, such as the creator id.
            TasaInteres resulMap = _mapper.Map(tasaInteresDTOEdit, tasaInteresEncontrado);
            // Setting the company again after mapping keeps the row in the caller's company
            // whatever the DTO held.
            resulMap.IdEmpresa = Guid.Parse(TokenInfo.IdEm);
            resulMap.IdUsuarioModificacion = Guid.Parse(TokenInfo.IdUs);
            await _tasaInteresRepository.Update(resulMap);
        }

        public IEnumerable<TasaInteresDTOView> GetAllActivos(TokenInfo tokenInfo)
        {
            // Only rows with Estado true and the token's company come back. ToList hands the
            // caller a finished list rather than a deferred query.
            return _tasaInteresRepository.GetAllProjected<TasaInteresDTOView>().Where(x => x.Estado == true && x.IdEmpresa == Guid.Parse(tokenInfo.IdEm)).OrderByDescending(x => x.FechaCreacion).ToList();
        }

        public IEnumerable<TasaInteresDTOView> GetAllInactivos(TokenInfo tokenInfo)
        {
            return _tasaInteresRepository.GetAllProjected<TasaInteresDTOView>().Where(x => x.Estado == false && x.IdEmpresa == Guid.Parse(tokenInfo.IdEm)).OrderByDescending(x => x.FechaCreacion).ToList();
        }

        public async Task<TasaInteresDTOView> GetBy(Guid id)
        {
            // Returns the view projection for the id as the repository finds it; no company filter
            // is applied here.
            return await _tasaInteresRepository.GetByProjected<TasaInteresDTOView>(id);
        }
    }
}
