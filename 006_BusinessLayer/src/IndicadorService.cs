/*
 * Serves indicator views for the caller's company by forwarding each request to
 * IndicadorRepository. Every method parses the token's IdEm into a Guid and returns the
 * repository's DTO as is, so the repository defines each figure and its query.
 */
using AutoMapper;
using BusinessLayer;
using DataLayer;
using Domain;
using Domain.DTOs.Indicadores;
using Domain.Utils;

namespace BusinessLayer
{
    public class IndicadorService : IIndicadorService
    {
        /// <summary>
        /// Held as the concrete repository class rather than an interface.
        /// </summary>
        private readonly IndicadorRepository _IndicadorRepository;
        private readonly IMapper _mapper;

        public IndicadorService(IndicadorRepository indicadorRepository, IMapper mapper) 
        {
            _IndicadorRepository = indicadorRepository;
            _mapper = mapper;
        }

        public async Task<IndicadorEmpresaDTOView> GetEmpresaMaestra(TokenInfo tokenInfo)
        {
            // Guid.Parse throws FormatException when IdEm is not a valid Guid and
            // ArgumentNullException when it is null, so a malformed token fails before any
            // repository call.
            return await _IndicadorRepository.GetEmpresaMaestra(Guid.Parse(tokenInfo.IdEm));
        }
        
        public async Task<MontosDTOView> GetMontos(TokenInfo tokenInfo)
        {
            // Same IdEm parsing as the other methods; the repository scopes the amounts to that
            // Guid.
            return await _IndicadorRepository.GetMontos(Guid.Parse(tokenInfo.IdEm));
        }

        public async Task<CarteraDTOView> GetCatera(TokenInfo tokenInfo)
        {
            return await _IndicadorRepository.GetCartera(Guid.Parse(tokenInfo.IdEm));
        }

        public async Task<InteresesDTOView> GetIntereses(TokenInfo tokenInfo)
        {
            return await _IndicadorRepository.GetIntereses(Guid.Parse(tokenInfo.IdEm));
        }
    }
}
