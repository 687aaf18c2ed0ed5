/*
 * Records payments against consumption credits for the caller's company and reports them over a
 * date range. Add maps the DTO, stamps creator, modifier and company from the token, and returns
 * the repository's (Correcto, Mensaje) pair. It turns any exception, such as an unparsable token
 * id, into (false, message). GetAllReporte reads the report projection, keeps the token company's
 * rows within the range and orders them newest first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using DataLayer;
using Domain;
using Domain.DTOs;
using Domain.DTOs.CabeceraCalculo;
using Domain.DTOs.PagoCreditoConsumo;
using Domain.DTOs.Reporte;
using Domain.Utils;

namespace BusinessLayer
{
    public class PagoCreditoConsumoService : Generico.GenericService<PagoCreditoConsumo>, IPagoCreditoConsumoService
    {
        private readonly IPagoCreditoConsumoRepository _pagoCreditoConsumoRepository;
        private readonly IMapper _mapper;


        public PagoCreditoConsumoService(IPagoCreditoConsumoRepository pagoCreditoConsumoRepository, IMapper mapper) : base(pagoCreditoConsumoRepository)
        {
            _pagoCreditoConsumoRepository = pagoCreditoConsumoRepository;
            _mapper = mapper;
        }

        public async Task<(bool Correcto, string Mensaje)> Add(PagoCreditoConsumoDTOCreate pagoCreditoConsumoDTOCreate, TokenInfo tokenInfo)
        {
            try
            {

                // Mapping sits inside the try, so a mapping failure also comes back as (false,
                // message).
                var pagoCreditoConsumo = _mapper.Map<PagoCreditoConsumo>(pagoCreditoConsumoDTOCreate);

                pagoCreditoConsumo.IdUsuarioCreacion = Guid.Parse(tokenInfo.IdUs);
                pagoCreditoConsumo.IdEmpresa = Guid.Parse(tokenInfo.IdEm);

                pagoCreditoConsumo.IdUsuarioModificacion = Guid.Parse(tokenInfo.IdUs);

                var (Correcto, Mensaje) = await _pagoCreditoConsumoRepository.Add(pagoCreditoConsumo);
                return (Correcto, Mensaje);
            }
            catch (Exception ex)
            {
                return (false, ex.Message);
            }

        }


        public IEnumerable<PagoCreditoConsumoDTOViewReporte> GetAllReporte(DateOnly fechaInicio, DateOnly fechaFinal, TokenInfo tokenInfo)
        {
            // Both bounds are inclusive on FechaCreacion. If fechaInicio equals fechaFinal, only
            // that day's payments are returned; a start after the end gives an empty list.
            var consulta = _pagoCreditoConsumoRepository.GetAllProjected<PagoCreditoConsumoDTOViewReporte>()
                                                        .Where(x => x.IdEmpresa == Guid.Parse(tokenInfo.IdEm) && x.FechaCreacion >= fechaInicio && x.FechaCreacion <= fechaFinal)
                                                        .OrderByDescending(x => x.FechaCreacion)
                                                        .ToList();
            return consulta;
        }

    }
}
