/*
 * Implements the business rules for consumption detail records on top of a generic service. Create
 * methods read the credit (and the fixed charge, if any) first and reject the request when a
 * record is missing, the balance is too low or the state is blocked. They then derive installment
 * counts and amounts, encrypt money values as invariant-culture strings, fill server-side fields
 * from the token and fixed identifiers, and finish with a single Add. State changes and
 * disbursement patches go to the repository only after the target state is confirmed to exist.
 * Query methods filter projected views by state, consumption type, company or sub-company from the
 * token, and date range.
 */
using AutoMapper;
using DataLayer;
using Domain;
using Domain.DTOs.CobroFijo;
using Domain.DTOs.Credito;
using Domain.DTOs.DetalleConsumo;
using Domain.DTOs.Reporte;
using Domain.Utils;

namespace BusinessLayer
{
    public class DetalleConsumoService : Generico.GenericService<DetalleConsumo>, IDetalleConsumoService
    {
        private readonly IDetalleConsumoRepository _detalleConsumoRepository;
        private readonly ICobroTrabajadorRepository _cobroTrabajadorRepository;
        private readonly IMapper _mapper;
        private readonly ICreditoRepository _creditoRepository;
        private readonly IEmpresaMaestraRepository _empresaMaestraRepository;
        private readonly IEstadoCreditoRepository _estadoCreditoRepository;
        private readonly ICobroFijoRepository _cobroFijoRepository;
        /// <summary>
        /// Passes the detail repository to the base class and also keeps it here, so inherited
        /// generic operations and the methods below work on the same store.
        /// </summary>
        public DetalleConsumoService(ICobroTrabajadorRepository cobroTrabajadorRepositor,
            IEmpresaMaestraRepository empresaMaestraRepository, ICobroFijoRepository cobroFijoRepository, 
            IDetalleConsumoRepository detalleConsumoRepository,
            ICreditoRepository creditoRepository, IMapper mapper, IEstadoCreditoRepository estadoCreditoRepository) : base(detalleConsumoRepository)
        {
            _cobroTrabajadorRepository = cobroTrabajadorRepositor;
            _cobroFijoRepository = cobroFijoRepository;
            _creditoRepository = creditoRepository;
            _estadoCreditoRepository = estadoCreditoRepository;
            _detalleConsumoRepository = detalleConsumoRepository;
            _mapper = mapper;
            _empresaMaestraRepository = empresaMaestraRepository;
        }

        /// <summary>
        /// Records a purchase against a credit. It returns a failure message without writing when
        /// the credit is missing, the encrypted amount can't be decrypted to a decimal, the amount
        /// exceeds the available balance, or the credit is in one of three listed states. Otherwise
        /// it stores one record with the amount split evenly across the credit's installment count.
        /// </summary>
        public async Task<(bool, string)> Add(DetalleConsumoDTOCreate detalleConsumoDTOCreate, TokenInfo TokenInfo)
        {
            var creditoExiste = await _creditoRepository.GetById(detalleConsumoDTOCreate.IdCredito);

            if (creditoExiste is null) {
              return (false, "El crédito no existe.");
            }

            // The available balance is stored encrypted as invariant-culture text, so decrypting
            // and parsing with InvariantCulture reads '.' as the decimal separator whatever the
            // server culture.
            decimal.TryParse(AesEncryption.Decrypt(creditoExiste.CupoDisponible), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out decimal valorDispobinble);
            if (!decimal.TryParse(AesEncryption.Decrypt(detalleConsumoDTOCreate.MontoConsumo), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out decimal valorConsumo)) {
              return (false, "El valor del monto de consumo no pudo ser convertido. Verifique el formato o la integridad de los datos.");
            }

            // Only the balance is rounded before the comparison, using Math.Round's default
            // to-even rule. A balance of 100.005 becomes 100.00, so a consumption of 100.01 is
            // rejected and 100.00 passes.
            decimal valorDispobinbleRedondeado = Math.Round(valorDispobinble, 2);
            if (valorConsumo > valorDispobinbleRedondeado)
            {
                return (false, "Valor De La Compra Supera El Valor Disponible Del Credito");
            }
            // This check runs after the balance check, so a purchase that is both too large and in
            // a listed state gets the balance message.
            if (creditoExiste.IdEstadoCredito == Guid.Parse("E626EA69-E995-4162-BE9A-905316714781") || creditoExiste.IdEstadoCredito == Guid.Parse("E626EA69-E995-6462-BE8A-901326714780") || creditoExiste.IdEstadoCredito == Guid.Parse("E626EA69-E995-4462-BE7A-905326714789"))
            {
                return (false, "Revisar Credito puede Que Este Bloquedado o Vencido");
            }
            // Fields set after mapping override anything the mapper copied, so company, rate,
            // installments and creator always come from the credit and the token, not from the
            // caller.
            var resulMap = _mapper.Map<DetalleConsumo>(detalleConsumoDTOCreate);
            resulMap.IdUsuarioCreacion = Guid.Parse(TokenInfo.IdUs);
            resulMap.IdMunicipio = Guid.Parse("019c3e17-9ad2-4f19-87c4-f06cf229a1f2");
            // New records start in this fixed state, and EliminarCobroFijo only deletes records
            // that are still in it.
            resulMap.IdEstadoCredito = Guid.Parse("E626EA69-E995-4462-BE7A-905326784782");
            resulMap.IdEmpresa= creditoExiste.IdEmpresa;
            resulMap.PorcTasaInteres = creditoExiste.PorcTasaInteres;
            resulMap.cantidadCuotas = creditoExiste.CantCuotas.Value;
            resulMap.IdTipoConsumo = detalleConsumoDTOCreate.IdTipoConsumo;
            // The unrounded consumption is divided by the count and then rounded to two places.
            // For example, 100 over 3 installments stores 33.33, so the installments can differ
            // slightly from the total.
            decimal montoCuotas = valorConsumo / resulMap.cantidadCuotas;
            resulMap.MontoCuotas = AesEncryption.Encrypt(Math.Round(montoCuotas, 2).ToString(System.Globalization.CultureInfo.InvariantCulture));
            resulMap.IdSubEmpresa = Guid.Parse(TokenInfo.IdSub);
            resulMap.IdUsuarioModificacion = Guid.Parse(TokenInfo.IdUs);
            resulMap.FechaCreacion = DateTimeOffset.UtcNow;
            await _detalleConsumoRepository.Add(resulMap);
            return (true, "Creado con éxito ");
        }
        /// <summary>
        /// Creates a consumption for a fixed charge. The total is aval plus electronic signature
        /// plus card, the installment count comes from the charge period, and the type is fixed so
        /// the cobro-fijo queries and the deletion below can find it. Both records are read before
        /// either is checked, and a missing charge is reported first.
        /// </summary>
        public async Task<(bool, string)> AddConsumoCobroFjo(DetalleConsumoCobroFijoDTOCreate detalleConsumoDTOCreate, TokenInfo TokenInfo)
        {
            var credito = await _creditoRepository.GetById(detalleConsumoDTOCreate.IdCredito);
            var cobro = await _cobroFijoRepository.GetById(detalleConsumoDTOCreate.IdCobroFijo);
            if (cobro is null)
            {
                return (false, "Cobro Fijo No Exite");
            }
            if (credito is null)
            {
                return (false, "credito No Exite");
            }

            decimal SumaMonto = cobro.ValorAval + cobro.ValorFirmaElectronica + cobro.ValorTarjeta;
            int NumeroDeCuotas = 0;

            // The first matching upper bound sets the installment count. For example, 45 gives 2,
            // 121 to 160 gives 5, 161 to 190 gives 6, anything above 190 gives 8, and any value up
            // to 30, including zero or negative, gives 1.
            switch (cobro.Periodo)
            {
                case <= 30:
                    NumeroDeCuotas = 1;
                    break;
                case <= 60:
                    NumeroDeCuotas = 2;
                    break;
                case <= 90:
                    NumeroDeCuotas = 3;
                    break;
                case <= 120:
                    NumeroDeCuotas = 4;
                    break;
                case <= 160:
                    NumeroDeCuotas = 5;
                    break;
                case <= 190:
                    NumeroDeCuotas = 6;
                    break;
                default:
                    NumeroDeCuotas = 8;
                    break;
            }
            var resulMap = _mapper.Map<DetalleConsumo>(detalleConsumoDTOCreate);
            // Clearing AumentoCupo is saved to the credit in its own repository call before the
            // detail is added.
            if (credito.AumentoCupo == true) {
              credito.AumentoCupo = false;
              await _creditoRepository.Update(credito);
            }
            // Each component is encrypted and rounded to two places and stored next to the total,
            // so the parts can be read back one by one.
            resulMap.ValorTarjeta = AesEncryption.Encrypt(Math.Round(cobro.ValorTarjeta,2).ToString(System.Globalization.CultureInfo.InvariantCulture));
            resulMap.ValorAval = AesEncryption.Encrypt(Math.Round(cobro.ValorAval, 2).ToString(System.Globalization.CultureInfo.InvariantCulture));
            resulMap.ValorFirmaE = AesEncryption.Encrypt(Math.Round(cobro.ValorFirmaElectronica, 2).ToString(System.Globalization.CultureInfo.InvariantCulture));
            resulMap.IdUsuarioCreacion = Guid.Parse(TokenInfo.IdUs);
            resulMap.IdMunicipio = Guid.Parse("019c3e17-9ad2-4f19-87c4-f06cf229a1f2");
            resulMap.IdEstadoCredito = Guid.Parse("E626EA69-E995-4462-BE7A-905326784782");
            resulMap.IdEmpresa = credito.IdEmpresa;
            resulMap.PorcTasaInteres = credito.PorcTasaInteres;
            resulMap.cantidadCuotas = NumeroDeCuotas;
            resulMap.IdTipoConsumo = Guid.Parse("E626EA69-E995-4462-BE9A-905326114791"); //cobro fijo 
            resulMap.MontoConsumo = AesEncryption.Encrypt(Math.Round(SumaMonto, 2).ToString(System.Globalization.CultureInfo.InvariantCulture));
            // Example: aval 50, firma 20 and tarjeta 30 with a period of 75 give a total of 100
            // and 3 installments, stored as 33.33 each.
            decimal montoCuotas = SumaMonto / resulMap.cantidadCuotas;
            resulMap.MontoCuotas = AesEncryption.Encrypt(Math.Round(montoCuotas, 2).ToString(System.Globalization.CultureInfo.InvariantCulture));
            // Unlike Add, the sub-company here is a fixed identifier and not the caller's token
            // value.
            resulMap.IdSubEmpresa = Guid.Parse("cdc812b2-f19b-480f-83cc-19d49bd8707c");
            resulMap.IdUsuarioModificacion = Guid.Parse(TokenInfo.IdUs);
            resulMap.FechaCreacion = DateTimeOffset.UtcNow;
            await _detalleConsumoRepository.Add(resulMap);
           

            return (true, "Creado con éxito ");
        }
        /// <summary>
        /// Delegates entirely to the repository, and the state id is not checked here, unlike in
        /// Patch.
        /// </summary>
        public async Task<(bool, string)> CobrosSinRealizar(Guid idEstado, TokenInfo TokenInfo) {
            var resul = await _detalleConsumoRepository.CobrosSinRealizar(idEstado, TokenInfo);
            return (resul.Item1, resul.Item2);
        }
        /// <summary>
        /// Deletes a fixed-charge consumption only when it belongs to the caller's company, is
        /// still in the initial state set on creation, and has the fixed-charge type. A missing
        /// record and a record from another company return the same message.
        /// </summary>
        public async Task<(bool, string)> EliminarCobroFijo(Guid IdDetalleConsumo, TokenInfo TokenInfo) {
          var Iscobro = await _detalleConsumoRepository.GetById(IdDetalleConsumo);
          if (Iscobro == null || Iscobro.IdEmpresa != Guid.Parse(TokenInfo.IdEm)) {
            return (false, "No se Cobro fijo");
          }
          if (Iscobro.IdEstadoCredito == Guid.Parse("E626EA69-E995-4462-BE7A-905326784782") && Iscobro.IdTipoConsumo == Guid.Parse("E626EA69-E995-4462-BE9A-905326114791"))
          {
            await _detalleConsumoRepository.Delete(IdDetalleConsumo);
            return (true, "Cobro Fijo eliminado con exito");
          }
          else {
            return (false, "No se Elimino ningun cobro fijo");
          }
        }
        /// <summary>
        /// Confirms that the target state exists, then delegates the change to the repository and
        /// forwards the token.
        /// </summary>
        public async Task<(bool, string)> Patch(Guid id, Guid idEstado, TokenInfo TokenInfo)
        {
            var exisEstado = await _estadoCreditoRepository.GetById(idEstado);
            if (exisEstado is null)
            {
                return (false, $"ID De Estado Credito enviado {id} no se encuentra");
            }

            var resul = await _detalleConsumoRepository.Patch(id, idEstado, TokenInfo);
            return (resul.Item1, resul.Item2);
        }

        /// <summary>
        /// Runs the same existence check as Patch, then passes the invoice number, the account text
        /// and the bank account id to the repository unchanged.
        /// </summary>
        public async Task<(bool, string)> PatchDesembolso(Guid id, Guid idEstado, string numFactura, TokenInfo TokenInfo, string cuenta, Guid idCuentaBancaria)
        {
            var exisEstado = await _estadoCreditoRepository.GetById(idEstado);
            if (exisEstado is null)
            {
                return (false, $"ID De Estado Credito enviado {id} no se encuentra");
            }
            var resul = await _detalleConsumoRepository.PatchDesembolso(id, idEstado, numFactura, TokenInfo, cuenta, idCuentaBancaria);
            return (resul.Item1, resul.Item2);
        }
        public async Task<DetalleConsumoDTOView> GetByTrabajador(Guid idTrabajador)
        {
            return await _detalleConsumoRepository.GetByIdTrabajador(idTrabajador);
        }
        /// <summary>
        /// Lists the caller company's records of this consumption type in the given state, oldest
        /// first.
        /// </summary>
        public IEnumerable<DetalleDesembolsoDTOViewTable> GetAllDesembolsos(TokenInfo tokenInfo, Guid idEstadoCredito)
        {
            return _detalleConsumoRepository.GetAllProjected<DetalleDesembolsoDTOViewTable>()
                    .Where(x => x.IdEstadoCredito == idEstadoCredito &&
                                x.IdEmpresa == Guid.Parse(tokenInfo.IdEm) &&
                                x.IdTipoConsumo == Guid.Parse("E626EA69-E995-4462-BE9A-905326114708")).OrderBy(x => x.FechaCreacion).ToList();
        }
        /// <summary>
        /// Restricts the results to one consumption type and one state, newest first. The user-type
        /// check then limits them to the caller's sub-company for that one user type, and to the
        /// whole company for every other type.
        /// </summary>
        public IEnumerable<DetalleConsumoDTOView> GetAllDetalleConsumos(TokenInfo tokenInfo, Guid idEstadoCredito)
        {
            var detalleConsumos = _detalleConsumoRepository.GetAllProjected<DetalleConsumoDTOView>()
                                  .Where(x => x.IdEstadoCredito == idEstadoCredito &&
                                              x.IdTipoConsumo == Guid.Parse("E626EA69-E995-4462-BE9A-905326114798")).OrderByDescending(x => x.FechaCreacion);

            // Plain string equality is case-sensitive, so the token value must match this exact
            // lowercase form to get sub-company scope.
            if (tokenInfo.IdTipoU == "e626ea69-e995-4462-be9a-905326714780")
            {
                return detalleConsumos.Where(x => x.IdSubEmpresa == Guid.Parse(tokenInfo.IdSub)).ToList();
            }
            else
            {
                return detalleConsumos.Where(x => x.IdEmpresa == Guid.Parse(tokenInfo.IdEm)).ToList();
            }
        }

        /// <summary>
        /// The state id comes from EstadoCreditoEnum and not from a literal. Only fixed-charge
        /// records of the caller's company are returned, in no set order.
        /// </summary>
        public IEnumerable<DetalleConsumoDTOView> GetAllEnRevisionCobroFijo(TokenInfo tokenInfo)
        {
            return _detalleConsumoRepository.GetAllProjected<DetalleConsumoDTOView>()
                                  .Where(x => x.IdEstadoCredito == EstadoCreditoEnum.GetId(EnumEstadoCredito.Revision, EnumTipoAplicacion.Operciones) &&
                                              x.IdEmpresa == Guid.Parse(tokenInfo.IdEm) &&
                                              x.IdTipoConsumo == Guid.Parse("E626EA69-E995-4462-BE9A-905326114791"))
                                  .ToList();
        }
        /// <summary>
        /// Selects paid, not yet collected, non-fixed-charge records of one sub-company within the
        /// caller's company. They must be created on or before the exact FechaFinal instant, not
        /// the end of that day.
        /// </summary>
        public IEnumerable<DetalleConsumoDTOPagoAliadoView> GetAllPagoAlido(DateTimeOffset FechaFinal, Guid IdSubEmpresa, TokenInfo tokenInfo)
        {
            return _detalleConsumoRepository.GetAllProjected<DetalleConsumoDTOPagoAliadoView>()
                                   .Where(x => x.IdEstadoCredito == EstadoCreditoEnum.GetId(EnumEstadoCredito.Pagado, EnumTipoAplicacion.Operciones) &&
                                               x.IdTipoConsumo != Guid.Parse("E626EA69-E995-4462-BE9A-905326114791") &&
                                               x.IdSubEmpresa == IdSubEmpresa &&
                                               x.Cobrado == false &&
                                               x.IdEmpresa == Guid.Parse(tokenInfo.IdEm) &&
                                               x.FechaCreacion <= FechaFinal)
                                   .ToList();
        }

        public async Task<DetalleDesembolsoDTOViewBY> GetBy(Guid id)
        {
            return await _detalleConsumoRepository.GetByProjected<DetalleDesembolsoDTOViewBY>(id);
        }

        public async Task<DetalleConsumoDTOViewBY> GetById(Guid id)
        {
            return await _detalleConsumoRepository.GetByProjected<DetalleConsumoDTOViewBY>(id);
        }

        /// <summary>
        /// Results are scoped to the token's sub-company, and fixed charges are excluded. The start
        /// is cut to midnight and the end is extended to the last tick of its day, so a range from
        /// day D to day D covers all of D.
        /// </summary>
        public IEnumerable<DetalleConsumoDTOView> GetAll(Guid idEstadoCredito, DateTimeOffset fechaInicio, DateTimeOffset fechaFinal, TokenInfo tokenInfo)
        {
            var query = _detalleConsumoRepository.GetAllProjected<DetalleConsumoDTOView>()
                        .Where(x => x.IdSubEmpresa == Guid.Parse(tokenInfo.IdSub) &&
                                    x.IdTipoConsumo != Guid.Parse("E626EA69-E995-4462-BE9A-905326114791") &&
                                    x.FechaCreacion >= fechaInicio.Date &&
                                    x.FechaCreacion <= fechaFinal.Date.AddDays(1).AddTicks(-1));

            // Guid.Empty turns off the state filter and returns every state.
            if (idEstadoCredito != Guid.Empty)
            {
                return query.Where(x => x.IdEstadoCredito == idEstadoCredito).ToList();
            }
            else
            {
                return query.ToList();
            }
        }

        /// <summary>
        /// Filters on FechaModificacion, not FechaCreacion. Both bounds are built with a zero
        /// offset: the range starts at 00:00:00 on fechaInicio and runs, inclusive, to 23:59:00 on
        /// fechaFinal. Results are ordered by modification time.
        /// </summary>
        public IEnumerable<DetalleDesembolsoDTOViewReporte> GetAllDesembolsosRealizadosReporte(TokenInfo tokenInfo, DateOnly fechaInicio, DateOnly fechaFinal)
        {

            var fechaInicioOffset = new DateTimeOffset(fechaInicio.ToDateTime(new TimeOnly(00, 00, 00)), TimeSpan.Zero);
            var fechaFinalOffset = new DateTimeOffset(fechaFinal.ToDateTime(new TimeOnly(23, 59, 00)), TimeSpan.Zero);
            return _detalleConsumoRepository.GetAllProjected<DetalleDesembolsoDTOViewReporte>()
                    .Where(x => x.IdEstadoCredito == EstadoCreditoEnum.GetId(EnumEstadoCredito.Desembolso, EnumTipoAplicacion.Operciones) &&
                                x.IdEmpresa == Guid.Parse(tokenInfo.IdEm) &&
                                x.FechaModificacion >= fechaInicioOffset && x.FechaModificacion <= fechaFinalOffset &&
                                x.IdTipoConsumo == Guid.Parse("E626EA69-E995-4462-BE9A-905326114708")).OrderBy(x => x.FechaModificacion).ToList();
        }
    }
}
