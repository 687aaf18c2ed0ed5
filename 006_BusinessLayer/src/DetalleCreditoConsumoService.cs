/*
 * Creates and edits consumption-credit detail records for the caller's company. DTOs become
 * entities through AutoMapper, and the company, sub-company and user ids from the TokenInfo are
 * stamped on them. Both methods pass the detail repository's (Correcto, Mensaje) result straight
 * back. Any exception, including a Guid.Parse failure on a token field, is caught and returned as
 * (false, message) instead of reaching the caller. Update goes ahead only for a detail of the
 * token's company whose Cobrado flag is not true.
 */
using AutoMapper;
using DataLayer;
using Domain;
using Domain.DTOs.DetalleCreditoConsumo;

namespace BusinessLayer
{
    /// <summary>
    /// Generic CRUD comes from GenericService, built over the same detail repository that this
    /// class keeps for its own methods.
    /// </summary>
    public class DetalleCreditoConsumoService : Generico.GenericService<DetalleCreditoConsumo>, IDetalleCreditoConsumoService
    {
        private readonly IMapper _mapper;
        private readonly IDetalleCreditoConsumoRepository _detalleCreditoConsumoRepository;
        private readonly ICreditoConsumoRepository _creditoConsumoRepository;

        public DetalleCreditoConsumoService(IDetalleCreditoConsumoRepository detalleCreditoConsumoRepository, IMapper mapper) : base(detalleCreditoConsumoRepository)
        {
            _detalleCreditoConsumoRepository = detalleCreditoConsumoRepository;
            _mapper = mapper;
        }
        public async Task<(bool Correcto, string Mensaje)> Add(DetalleCreditoConsumoDTOCreate detalleCreditoConsumoDTOCreate, TokenInfo tokenInfo)
        {
            try
            {
                var detalleCreditoConusmo = _mapper.Map<DetalleCreditoConsumo>(detalleCreditoConsumoDTOCreate);
                // The ids are set after mapping, so the token values replace anything the mapping
                // filled into these fields.
                detalleCreditoConusmo.IdSubEmpresa = Guid.Parse(tokenInfo.IdSub);
                detalleCreditoConusmo.IdEmpresa = Guid.Parse(tokenInfo.IdEm);
                detalleCreditoConusmo.IdUsuarioCreacion = Guid.Parse(tokenInfo.IdUs);
                detalleCreditoConusmo.IdUsuarioModificacion = Guid.Parse(tokenInfo.IdUs);

                var (Correcto, Mensaje) = await _detalleCreditoConsumoRepository.Add(detalleCreditoConusmo);
                return (Correcto, Mensaje);
            }
            catch (Exception ex)
            {
                return (false, ex.Message);
            }

        }

        public async Task<(bool Correcto, string Mensaje)> Update(Guid id, DetalleCreditoConsumoDTOEdit detalleCreditoConsumoDTOEdit, TokenInfo tokenInfo)
        {
            try
            {
                var detalleCreditoConusmo = await _detalleCreditoConsumoRepository.GetById(id);

                // Rejects a detail whose IdEmpresa differs from the token's IdEm.
                if (detalleCreditoConusmo != null && detalleCreditoConusmo.IdEmpresa != Guid.Parse(tokenInfo.IdEm))
                {
                    return (false, "Detalle No Existe");
                }

                // A detail already collected (Cobrado true) can no longer be edited.
                if(detalleCreditoConusmo.Cobrado == true)
                {
                    return(false, "El este detalle ya fue cobrado");
                }

                // Copies the edit DTO onto the fetched entity in place, so fields the mapping does
                // not touch keep their stored values; the returned object is that same entity.
                var detalleCreditoConusmoMapper = _mapper.Map(detalleCreditoConsumoDTOEdit, detalleCreditoConusmo);

                detalleCreditoConusmoMapper.IdUsuarioModificacion = Guid.Parse(tokenInfo.IdUs);
                // IdEmpresa is set again from the token after mapping, so an edit cannot move the
                // detail to another company.
                detalleCreditoConusmoMapper.IdEmpresa = Guid.Parse(tokenInfo.IdEm);

                var (Correcto, Mensaje) = await _detalleCreditoConsumoRepository.Update(detalleCreditoConusmoMapper);
                return (Correcto, Mensaje);
            }
            catch (Exception ex)
            {
                return (false, ex.Message);
            }
            
        }
    }
}
