/*
 * Handles partner collection records for the caller's company: changing their status, listing them
 * by status and reading one record. Update reports its outcome as a (success, message) tuple
 * instead of throwing. Ownership is checked against the token's company id before the write and
 * before the detailed read.
 */
using AutoMapper;
using BusinessLayer.Generico;
using DataLayer;
using Domain;
using Domain.DTOs.CobroAliado;
using Domain.Utils;
using System.Linq.Expressions;

namespace BusinessLayer
{
    public class CobroAliadoService : GenericService<CobroAliado>, ICobroAliadoService
    {
        private readonly ICobroAliadoRepository _cobroAliadoRepository;
        private readonly IMapper _mapper;

        public CobroAliadoService(ICobroAliadoRepository cobroAliadoRepository, IMapper mapper)
            : base(cobroAliadoRepository)
        {
            _cobroAliadoRepository = cobroAliadoRepository;
            _mapper = mapper;
        }

        public async Task<(bool, string)> Update(Guid id, CambioEstado cambioEstado, TokenInfo tokenInfo)
        {
            var cobro = await _cobroAliadoRepository.GetById(id);

            // A missing record and one owned by another company give the same failure message.
            if (cobro == null || cobro.IdEmpresa != Guid.Parse(tokenInfo.IdEm))
            {
                return (false, "Cobro No Existe");
            }

            // Only the status and observation come from the input, and the other fields keep their
            // stored values.
            cobro.IdEstadoCobroPago = cambioEstado.IdEstadoCobroPago;
            cobro.Observacion = cambioEstado.Observacion;
            cobro.IdEmpresa = Guid.Parse(tokenInfo.IdEm);
            cobro.IdUsuarioModificacion = Guid.Parse(tokenInfo.IdUs);
            // On failure, the repository's own message is passed back unchanged.
            var (Correcto, Mensaje) = await _cobroAliadoRepository.Update(cobro);
            if (!Correcto)
            {
                return (false, Mensaje);
            }
            return (true, "Actualizado Con Exito");
        }

        public IEnumerable<CobroAliadoDTOView> GetAllTable(Guid IdEstadoCobro, TokenInfo tokenInfo)
        {
            // Results are limited to the caller's company and the requested status, and are
            // ordered oldest first by creation date.
            return _cobroAliadoRepository
                .GetAllProjected<CobroAliadoDTOView>()
                .Where(x => x.IdEmpresa == Guid.Parse(tokenInfo.IdEm) && x.IdEstadoCobroPago == IdEstadoCobro)
                .OrderBy(x => x.FechaCreacion)
                .ToList();
        }

        public async Task<CobroAliadoDTOViewBy> GetBy(Guid id, TokenInfo tokenInfo)
        {
            // The full entity is loaded for the ownership check, then projected in a second read,
            // so one record costs two repository calls.
            var cobro = await _cobroAliadoRepository.GetById(id);
            if (cobro == null || cobro.IdEmpresa != Guid.Parse(tokenInfo.IdEm))
            {
                return null;
            }
            return await _cobroAliadoRepository.GetByProjected<CobroAliadoDTOViewBy>(id);
        }
    }
}
