/*
 * Manages ally payments for the company named in the caller's token. Creating one maps the DTO to
 * a PagoAliado entity and stamps company and user ids from the token. Changing state, listing and
 * single lookup each reject or filter out records whose IdEmpresa differs from the token's.
 * Results come back as success/message tuples or as DTOs projected by the repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using DataLayer;
using Domain;
using Domain.DTOs.PagoAliado;
using Domain.Utils;

namespace BusinessLayer
{
    public class PagoAliadoService : Generico.GenericService<PagoAliado>, IPagoAliadoService
    {
        private readonly IPagoAliadoRepository _pagoAliadoRepository;
        private readonly IMapper _mapper;

        public PagoAliadoService(IPagoAliadoRepository pagoAliadoRepository, IMapper mapper) : base(pagoAliadoRepository)
        {
            _pagoAliadoRepository = pagoAliadoRepository;
            _mapper = mapper;
        }

        public async Task<(bool Correcto, string Mensaje)> Add(PagoAliadoDTOCreate pagoAliadoDTOCreate, TokenInfo TokenInfo)
        {
            // A payment with no detail lines is refused before any mapping or repository call.
            if (pagoAliadoDTOCreate.DetallePagoAliado.Count() <= 0)
            {
                return (false, "Este pago debe contener Al menos un detetalle");
            }

            var pagoAliado = _mapper.Map<PagoAliado>(pagoAliadoDTOCreate);

            // Company and creator come from the token and overwrite whatever the mapping set;
            // Guid.Parse throws FormatException if a token value is not a GUID.
            pagoAliado.IdEmpresa = Guid.Parse(TokenInfo.IdEm);

            pagoAliado.IdUsuarioCreacion = Guid.Parse(TokenInfo.IdUs);
            pagoAliado.IdUsuarioModificacion = Guid.Parse(TokenInfo.IdUs);

            var (Correcto, Mensaje) = await _pagoAliadoRepository.Add(pagoAliado);

            return (Correcto, Mensaje);
        }

        public async Task<(bool Correcto, string Mensaje)> Update(Guid id, CambioEstado cambioEstado, TokenInfo tokenInfo)
        {
            var pagoAliado = await _pagoAliadoRepository.GetById(id);

            // A payment owned by another company gets the same "Pago No Existe" reply as a missing
            // id.
            if (pagoAliado == null || pagoAliado.IdEmpresa != Guid.Parse(tokenInfo.IdEm))
            {
                return (false, "Pago No Existe");
            }

            // Only the state id and observation come from the request; the modifying user comes
            // from the token.
            pagoAliado.IdEstadoCobroPago = cambioEstado.IdEstadoCobroPago;
            pagoAliado.Observacion = cambioEstado.Observacion;

            pagoAliado.IdEmpresa = Guid.Parse(tokenInfo.IdEm);

            pagoAliado.IdUsuarioModificacion = Guid.Parse(tokenInfo.IdUs);

            var (Correcto, Mensaje) = await _pagoAliadoRepository.Update(pagoAliado);
            // A repository failure passes its own message through, while success replaces it with
            // a fixed text.
            if (!Correcto)
            {
                return (false, Mensaje);
            }
            return (true, "Actualizado Con Exito");
        }


        public IEnumerable<PagoAliadoDTOView> GetAllTable(TokenInfo tokenInfo)
        {
            // Rows are limited to the token's company and sorted oldest first by creation date.
            var consulta = _pagoAliadoRepository.GetAllProjected<PagoAliadoDTOView>()
                                                .Where(x => x.IdEmpresa == Guid.Parse(tokenInfo.IdEm))
                                                .OrderBy(x => x.FechaCreacion)
                                                .ToList();

            return consulta;
        }

        public async Task<PagoAliadoDTOViewBy> GetBy(Guid id, TokenInfo tokenInfo)
        {
            // The entity is loaded first only for the ownership check, then a separate projected
            // query builds the returned DTO.
            var pagoAliado = await _pagoAliadoRepository.GetById(id);
            if (pagoAliado == null || pagoAliado.IdEmpresa != Guid.Parse(tokenInfo.IdEm))
            {
                return null;
            }
            return await _pagoAliadoRepository.GetByProjected<PagoAliadoDTOViewBy>(id);
        }
    }
}
