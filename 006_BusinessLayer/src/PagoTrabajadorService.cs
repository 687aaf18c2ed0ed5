/*
 * Manages worker payments and their partial payments (abonos) for the company taken from the
 * caller's token. Creation maps a DTO onto a PagoTrabajador, stamps the company and creating user
 * from the token, and hands it to the repository. Reads and updates first load the payment and
 * treat one from another company as missing. List views split payments by IdTrabajador: an empty
 * id goes to GetAllTable and any other id goes to GetAllTableIndividual. The profit report totals
 * paid payments per sub-company over a date range.
 */
using AutoMapper;
using BusinessLayer.Generico;
using DataLayer;
using DataLayer.AppContext;
using DataLayer.Generico;
using DataLayer.Implementations;
using Domain;
using Microsoft.EntityFrameworkCore;
using Domain.DTOs.AbonoPago;
using Domain.DTOs.Cobros;
using Domain.DTOs.DetallePagoTrabajador;
using Domain.DTOs.PagoTrabajador;
using Domain.DTOs.Reporte;
using Domain.Utils;
using DataLayer.Context;

namespace BusinessLayer
{
    /// <summary>
    /// The base GenericService is built on the same payment repository, so any inherited operations
    /// work on PagoTrabajador rows.
    /// </summary>
    public class PagoTrabajadorService : GenericService<PagoTrabajador>, IPagoTrabajadorService
    {
        private readonly IPagoTrabajadorRepository _pagoTrabajadorRepository;
        private readonly IAbonoPagoRepository _AbonoPagoRepository;
        private readonly IMapper _mapper;

        /// <summary>
        /// The payment repository is passed to the base class and is also kept here for the
        /// specific queries below.
        /// </summary>
        public PagoTrabajadorService(IAbonoPagoRepository abonoPagoRepository, IPagoTrabajadorRepository pagoTrabajadorRepository, IMapper mapper) : base(pagoTrabajadorRepository)
        {
            _AbonoPagoRepository = abonoPagoRepository;
            _pagoTrabajadorRepository = pagoTrabajadorRepository;
            _mapper = mapper;
        }

        public async Task<(bool,string)> Add(PagoTrabajadorDTOCreate pagoTrabajadorDTOCreate, TokenInfo TokenInfo)
        {
            // A payment with no detail rows is rejected before mapping, so nothing reaches the
            // repository.
            if (pagoTrabajadorDTOCreate.DetallePagoTrabajador.Count() <= 0)
            {
                return (false, "Este pago debe contener Al menos un detetalle");
            }
            var pago = _mapper.Map<PagoTrabajador>(pagoTrabajadorDTOCreate);

            // Company and creator come only from the token, so values sent in the DTO for these
            // fields are overwritten.
            pago.IdEmpresa = Guid.Parse(TokenInfo.IdEm);
            pago.IdUsuarioCreacion= Guid.Parse(TokenInfo.IdUs);

            return await _pagoTrabajadorRepository.Add(pago);
        }

        /// <summary>
        /// Runs the same checks and stamping as Add, but takes the individual DTO and saves through
        /// the repository's AddIndividual.
        /// </summary>
        public async Task<(bool, string)> AddIndividual(PagoTrabajadorIndividualDTOCreate pagoTrabajadorDTOCreate, TokenInfo TokenInfo)
        {
            if (pagoTrabajadorDTOCreate.DetallePagoTrabajador.Count() <= 0)
            {
                return (false, "Este pago debe contener Al menos un detetalle");
            }
            var pago = _mapper.Map<PagoTrabajador>(pagoTrabajadorDTOCreate);
            pago.IdEmpresa = Guid.Parse(TokenInfo.IdEm);
            pago.IdUsuarioCreacion = Guid.Parse(TokenInfo.IdUs);
            return await _pagoTrabajadorRepository.AddIndividual(pago);
        }

        /// <summary>
        /// Only the state-change fields from cambioEstado are copied onto the stored payment; all
        /// other fields keep their loaded values.
        /// </summary>
        public async Task<(bool, string)> Update(Guid id, Domain.Utils.CambioEstado cambioEstado, TokenInfo tokenInfo)
        {
            var pago = await _pagoTrabajadorRepository.GetById(id);

            // A payment from another company gets the same answer as an id that does not exist, so
            // callers cannot tell the two apart.
            if (pago == null || pago.IdEmpresa != Guid.Parse(tokenInfo.IdEm))
            {
                return (false, "Pago No Existe");
            }
            pago.ValorRecibido = cambioEstado.ValorRecibido;
            pago.Comprobante=cambioEstado.Comprobante;
            pago.IdEstadoCobroPago= cambioEstado.IdEstadoCobroPago;
            pago.Observacion = cambioEstado.Observacion;
            pago.IdEmpresa = Guid.Parse(tokenInfo.IdEm);
            // The modification date is stored as a date only, taken from the server's local clock.
            pago.FechaModificacion = DateOnly.FromDateTime(DateTime.Now);
            pago.IdUsuarioModificacion = Guid.Parse(tokenInfo.IdUs);

            return await _pagoTrabajadorRepository.Update(pago);
        }

        public IEnumerable<PagoTrabajadorIndividualDTOView> GetAllTableIndividual(Guid IdEstadoCobroPago, TokenInfo tokenInfo)
        {
            // IdTrabajador set to a non-empty id marks an individual payment. Results are sorted
            // oldest first before the scope filter is applied.
            var query=_pagoTrabajadorRepository.GetAllProjected<PagoTrabajadorIndividualDTOView>().Where(x => x.IdTrabajador != Guid.Empty&& x.IdEstadoCobroPago== IdEstadoCobroPago).OrderBy(x=> x.FechaCreacion);

            // For these two fixed user-type ids the list is limited to the token's sub-company.
            // Every other user type sees all matching payments of its company.
            if (tokenInfo.IdTipoU == "e626ea69-e995-4462-be9a-905326714789"||tokenInfo.IdTipoU== "e626ea69-e995-4462-be9a-905326714793")
            {
                return query.Where(x => x.IdSubEmpresa == Guid.Parse(tokenInfo.IdSub)).ToList();
            }

            return query.Where(x => x.IdEmpresa == Guid.Parse(tokenInfo.IdEm)).ToList();
        }

        /// <summary>
        /// The entity is loaded first only to check which company owns it. The view itself comes
        /// from a second, projected query on the same id.
        /// </summary>
        public async Task<PagoTrabajadorIndividualDTOViewBy> GetByIndividual(Guid id, TokenInfo tokenInfo)
        {
            var pago = await _pagoTrabajadorRepository.GetById(id);
            if (pago == null || pago.IdEmpresa != Guid.Parse(tokenInfo.IdEm))
            {
                return null;
            }
            return await _pagoTrabajadorRepository.GetByProjected<PagoTrabajadorIndividualDTOViewBy>(id);
        }

        public IEnumerable<PagoTrabajadorDTOView> GetAllTable(Guid IdEstadoCobroPago, TokenInfo tokenInfo)
        {
            // This is the counterpart of GetAllTableIndividual and keeps only payments whose
            // IdTrabajador is Guid.Empty.
            var query = _pagoTrabajadorRepository.GetAllProjected<PagoTrabajadorDTOView>().Where(x => x.IdTrabajador == Guid.Empty && x.IdEstadoCobroPago == IdEstadoCobroPago).OrderBy(x => x.FechaCreacion);

            if (tokenInfo.IdTipoU == "e626ea69-e995-4462-be9a-905326714789" || tokenInfo.IdTipoU == "e626ea69-e995-4462-be9a-905326714793")
            {
                return query.Where(x => x.IdSubEmpresa == Guid.Parse(tokenInfo.IdSub)).ToList();
            }

            return query.Where(x => x.IdEmpresa == Guid.Parse(tokenInfo.IdEm)).ToList();
        }

        public async Task<PagoTrabajadorDTOViewBy> GetBy(Guid id, TokenInfo tokenInfo)
        {
            var pago = await _pagoTrabajadorRepository.GetById(id);
            if (pago == null || pago.IdEmpresa != Guid.Parse(tokenInfo.IdEm))
            {
                return null;
            }
            var query = await _pagoTrabajadorRepository.GetByProjected<PagoTrabajadorDTOViewBy>(id);

            // Merges detail rows per worker. Example: two rows for one worker with ValorPago 100
            // and 50 and invoices F1 and F2 become one row with ValorPago 150 and NumeroFactura
            // "F1,F2". Id and the other single fields are taken from the first row of the group.
            query.DetallePagoTrabajador = query.DetallePagoTrabajador.GroupBy(d => new
            {
                d.IdTrabajador
            }).Select(g => new DetallePagoTrabajadorDTOView
            {
                Id = g.First().Id,
                IdPagoTrabajador = g.First().IdPagoTrabajador,
                IdCobroTrabajador = g.First().IdCobroTrabajador,
                NombreCompleto = g.First().NombreCompleto,
                IdTrabajador = g.Key.IdTrabajador,
                DocumentoTrabajador = g.First().DocumentoTrabajador,
                ValorPago = g.Sum(x => x.ValorPago),
                NombreSubEmpresa = g.First().NombreSubEmpresa,
                NumeroFactura = String.Join(",", g.Select(x => x.NumeroFactura))
            }).ToList();

            return query;
        }

        public async Task<(bool, string)> AddAbonos(AbonoPagoDTOCreate abonoPagoDTOCreate, TokenInfo TokenInfo)
        {
            try
            {
                var buscarPago = await _pagoTrabajadorRepository.GetById(abonoPagoDTOCreate.IdPagoTrabajador);

                if (buscarPago == null || buscarPago.IdEmpresa != Guid.Parse(TokenInfo.IdEm))
                {
                    return (false, "No existe pago Con el Id Enviado");
                }

                // Matches the payment by id together with one fixed state id. If such a row
                // exists, the abono is refused with the "already paid" message.
                var filter = new Dictionary<string, object>
                {
                    {"Id", abonoPagoDTOCreate.IdPagoTrabajador },
                    {"IdEstadoCobroPago", Guid.Parse("e626ea69-e995-4462-be9a-705326114791") }
                };

                var buscarPagoPendiente= await _pagoTrabajadorRepository.Exists<PagoTrabajador>(filter);

                if (buscarPagoPendiente)
                {
                    return (false, "No se pueden agregar abonos, ya que este pago ha sido pagado.");
                }

                // The abono's creation date and user are set here from the clock and token. The
                // company is not stored on the abono because it is reached through its payment.
                var abonoPago = _mapper.Map<AbonoPago>(abonoPagoDTOCreate);
                abonoPago.IdUsuarioCreacion = Guid.Parse(TokenInfo.IdUs);
                abonoPago.FechaCreacion = DateOnly.FromDateTime(DateTime.Now);
                // A failure tuple from the repository is passed back to the caller unchanged. Only
                // success is replaced by the fixed success message.
                var resultado = await _AbonoPagoRepository.Add(abonoPago);
                if (!resultado.Item1)
                {
                    return resultado;
                }
                return (true, "Abono Registrado Con Exito");
            }
            catch (Exception e)
            {
                // Any exception, including a Guid.Parse failure on the token, is turned into a
                // false result carrying the exception message rather than being thrown.
                return (false, "error " + e.Message.ToString());
            }
        }

        public IEnumerable<AbonoPago> GetAbonosByIdpago(Guid IdPagoTrajador, TokenInfo tokenInfo)
        {
            // If the payment does not exist or belongs to another company, an empty sequence is
            // returned instead of null.
            if (!_pagoTrabajadorRepository.GetAll().Any(x => x.Id == IdPagoTrajador && x.IdEmpresa == Guid.Parse(tokenInfo.IdEm)))
            {
                return Enumerable.Empty<AbonoPago>();
            }
            // The abonos are returned as a sorted query that is not materialized, so it runs when
            // the caller enumerates it.
            return _AbonoPagoRepository.GetAll().Where(x => x.IdPagoTrabajador == IdPagoTrajador).OrderBy(x=> x.FechaCreacion);
        }

        public IEnumerable<PagoTrabajdoresDTOViewReporte> GetGananciaSubEmpresa(TokenInfo tokenInfo,DateOnly fechaInicio, DateOnly fechaFinal)
        {
            // Only payments of the token's company are kept, within the inclusive date range and
            // in the fixed state id also used by AddAbonos. They are grouped by sub-company, and
            // CapitalRecuperado is the total minus interest and fixed charges. Example: Total
            // 1000, interest 150 and fixed charges 50 give 800.
            var response =_pagoTrabajadorRepository.GetAllProjected<PagoTrabajdoresDTOViewReporte>().Where(x=> x.IdEmpresa == Guid.Parse(tokenInfo.IdEm)&&
            x.FechaCreacion >= fechaInicio && x.FechaCreacion <=fechaFinal && x.IdEstadoCobroPago == Guid.Parse("e626ea69-e995-4462-be9a-705326114791")).GroupBy(x=> x.IdSubEmpresa).Select(g=>
            new PagoTrabajdoresDTOViewReporte
            {
                IdSubEmpresa=g.Key,
                TotalCobrosFijosGanado= g.Sum(x=> x.TotalCobrosFijosGanado),
                TotalInteresesGanado=g.Sum(x=> x.TotalInteresesGanado),
                NombreSubEmpresa=g.FirstOrDefault().NombreSubEmpresa,
                CapitalRecuperado=g.Sum(x=> x.Total)- g.Sum(x=> x.TotalInteresesGanado + x.TotalCobrosFijosGanado)
            }).OrderBy(x=> x.IdSubEmpresa);

            // The grouped, ordered query is returned without ToList, so it runs when the caller
            // enumerates it.
            return response;
            

        }
    }
}
