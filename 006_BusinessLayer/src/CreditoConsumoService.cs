/*
 * Manages consumption credit lines for the company named in the caller's token. The amounts
 * CupoAprobado, CupoDisponible and CupoConsumido are stored as AesEncryption ciphertext of
 * invariant-culture decimal strings. Every write therefore parses, rounds to two places and
 * encrypts, and every comparison of amounts decrypts and parses first. Write methods catch all
 * exceptions and return them as (false, message) instead of throwing. Lists come from repository
 * projections into DTOs.
 */
using AutoMapper;
using BusinessLayer.Generico;
using DataLayer;
using Domain;
using Domain.DTOs.CreditoConsumo;
using Domain.DTOs.Reporte;
using Domain.Utils;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;


namespace BusinessLayer
{
    public class CreditoConsumoService : GenericService<CreditoConsumo>, ICreditoConsumoService
    {
        private readonly IMapper _mapper;
        private readonly ICreditoConsumoRepository _creditoConsumoRepository;

        public CreditoConsumoService(ICreditoConsumoRepository creditoConsumoRepository, IMapper mapper) : base(creditoConsumoRepository)
        {
            _mapper = mapper;
            _creditoConsumoRepository = creditoConsumoRepository;
        }

        public async Task<(bool Success, string Message)> Add(CreditoConsumoDTOCreate creditoConsumoDTOCreate, TokenInfo tokenInfo)
        {
            try
            {
                var creditoConsumoAdd = _mapper.Map<CreditoConsumo>(creditoConsumoDTOCreate);
                // decimal.Parse with the invariant culture accepts a dot decimal and comma
                // thousands, so "1,500.5" becomes 1500.5. Math.Round rounds halves to even, so
                // 2.345 is stored as 2.34. A malformed amount, or token ids that are not GUIDs,
                // end in the catch.
                creditoConsumoAdd.CupoAprobado = AesEncryption.Encrypt(Math.Round(decimal.Parse(creditoConsumoDTOCreate.CupoAprobado, CultureInfo.InvariantCulture), 2).ToString(CultureInfo.InvariantCulture));
                creditoConsumoAdd.NumCredito = GeneradorNumerosAleatorios.GenerarNumeroCreditoConsumo();
                // Copies the same ciphertext, so the whole approved limit starts out available,
                // while consumption starts as encrypted "0".
                creditoConsumoAdd.CupoDisponible = creditoConsumoAdd.CupoAprobado;
                creditoConsumoAdd.IdEmpresa = Guid.Parse(tokenInfo.IdEm);
                creditoConsumoAdd.IdUsuarioCreacion = Guid.Parse(tokenInfo.IdUs);
                creditoConsumoAdd.IdUsuarioModificacion = Guid.Parse(tokenInfo.IdUs);
                creditoConsumoAdd.CupoConsumido = AesEncryption.Encrypt("0");
                await _creditoConsumoRepository.Add(creditoConsumoAdd);

                return (true, "Creado con exito");
            }
            catch (Exception ex)
            {
                return (false, ex.Message);
            }
        }

        public async Task<(bool Success, string Message)> UpdateEstado(Guid id, bool estado, TokenInfo tokenInfo)
        {
            try
            {

                var creditoConsumoBase = await _creditoConsumoRepository.GetById(id);

                // A record of another company gets the same reply as a missing one, so callers
                // cannot tell the two apart.
                if (creditoConsumoBase == null || creditoConsumoBase.IdEmpresa != Guid.Parse(tokenInfo.IdEm))
                {
                    return (false, "Credito Consumo no encontrado.");
                }

                // The state can be switched either way. The company id is rewritten from the
                // token, and it is equal to the stored one after the check above.
                creditoConsumoBase.Estado = estado;
                creditoConsumoBase.IdUsuarioModificacion = Guid.Parse(tokenInfo.IdUs);
                creditoConsumoBase.IdEmpresa = Guid.Parse(tokenInfo.IdEm);
                creditoConsumoBase.FechaModificacion = DateTimeOffset.UtcNow;

                await _creditoConsumoRepository.Update(creditoConsumoBase);

                string mensaje = estado ? "Credito Consumo activado con éxito." : "Credito Consumo desactivado con éxito.";
                return (true, mensaje);

            }
            catch (Exception ex)
            {
                return (false, ex.Message);
            }

        }

        public async Task<(bool Success, string Message)> Update(Guid id, CreditoConsumoDTOEdit creditoConsumoDTOEdit, TokenInfo tokenInfo)
        {
            try
            {
                var creditoConsumoBase = await _creditoConsumoRepository.GetById(id);

                if (creditoConsumoBase == null || creditoConsumoBase.IdEmpresa != Guid.Parse(tokenInfo.IdEm))
                {
                    return (false, "Credito Consumo no encontrado.");
                }

                // Inactive records are rejected before any amount is touched.
                if (!creditoConsumoBase.Estado)
                {
                    return (false, "No se puede actualizar el credito consumo porque está desactivado.");
                }

                // Convertir el cupo aprobado existente a decimal
                decimal.TryParse(AesEncryption.Decrypt(creditoConsumoBase.CupoAprobado), NumberStyles.Any, CultureInfo.InvariantCulture, out var oldCupoAprobado);

                // Convertir el cupo disponible existente a decimal
                decimal.TryParse(AesEncryption.Decrypt(creditoConsumoBase.CupoDisponible), NumberStyles.Any, CultureInfo.InvariantCulture, out var oldCupoDisponible);

                // Convertir el cupo consumido existente a decimal
                decimal.TryParse(AesEncryption.Decrypt(creditoConsumoBase.CupoConsumido), NumberStyles.Any, CultureInfo.InvariantCulture, out var oldCupoConsumido);

                // Convertir los valores nuevos a decimal y manejar cualquier error de parseo
                var newCupoAprobado = decimal.Parse(creditoConsumoDTOEdit.CupoAprobado, CultureInfo.InvariantCulture);

                // Calcular la diferencia y ajustar el cupo disponible
                if (newCupoAprobado > oldCupoAprobado)
                {
                    // The difference is added to the available amount, so what was consumed stays
                    // consumed. Approved 1000 and available 700 raised to 1500 gives a difference
                    // of 500 and available 1200. Stored values whose decrypted text fails TryParse
                    // count as 0 in this arithmetic.
                    var diferencia = newCupoAprobado - oldCupoAprobado;
                    var newCupoDisponible = oldCupoDisponible + diferencia;
                    creditoConsumoBase.CupoDisponible = AesEncryption.Encrypt(Math.Round(newCupoDisponible, 2).ToString(CultureInfo.InvariantCulture));
                }
                else if (newCupoAprobado < oldCupoAprobado)
                {
                    // Lowering the limit is allowed only while less than 1 has been consumed, and
                    // available is then reset to the new limit: 1000 lowered to 800 gives
                    // available 800. With 1 or more consumed, the method returns before saving. An
                    // unchanged limit leaves CupoDisponible as it was.
                    if (oldCupoConsumido < 1)
                    {
                        creditoConsumoBase.CupoDisponible = AesEncryption.Encrypt(Math.Round(newCupoAprobado, 2).ToString(CultureInfo.InvariantCulture));

                    }
                    else
                    {
                        return (false, "No se puede reducir el cupo aprobado porque ya hay saldo por pagar");
                    }
                }

                // Maps the DTO onto the loaded entity in place, after CupoDisponible was set. The
                // following lines then overwrite whatever the mapping put into CupoAprobado with
                // the rounded ciphertext.
                var newData = _mapper.Map<CreditoConsumoDTOEdit, CreditoConsumo>(creditoConsumoDTOEdit, creditoConsumoBase);

                newData.IdUsuarioModificacion = Guid.Parse(tokenInfo.IdUs);
                newData.IdEmpresa = Guid.Parse(tokenInfo.IdEm);
                newData.CupoAprobado = AesEncryption.Encrypt(Math.Round(decimal.Parse(creditoConsumoDTOEdit.CupoAprobado, CultureInfo.InvariantCulture), 2).ToString(CultureInfo.InvariantCulture));

                await _creditoConsumoRepository.Update(newData);

                return (true, "Credito Consumo actualizado con éxito.");
            }
            catch (Exception ex)
            {
                return (false, ex.Message);
            }
        }

        public IEnumerable<CreditoConsumoDTOView> GetAll(TokenInfo tokenInfo)
        {
            // Ordered by worker name, then by Estado, with false sorting before true.
            return _creditoConsumoRepository
                .GetAllProjected<CreditoConsumoDTOView>()
                .OrderBy(x => x.NombreTrabajador)
                .ThenBy(x => x.Estado)
                .ToList();
        }

        public async Task<CreditoConsumoDTOViewBy> GetBy(Guid id)
        {
            // Reads one record as CreditoConsumoDTOViewBy through the repository projection.
            var creditoConsumo = await _creditoConsumoRepository.GetByProjected<CreditoConsumoDTOViewBy>(id);

            return creditoConsumo;
        }

        public IEnumerable<CreditoConsumoDTOViewReporte> GetAllReporte(TokenInfo tokenInfo)
        {
            // AsEnumerable moves the rest of the query into memory because decryption runs in C#.
            // Every projected row is loaded and its CupoConsumido decrypted. Only rows with
            // consumption above zero are kept, newest first.
            return _creditoConsumoRepository
                .GetAllProjected<CreditoConsumoDTOViewReporte>()
                .AsEnumerable()
                .Where(x => ConvertirDecimal.Decimal(AesEncryption.Decrypt(x.CupoConsumido)) > decimal.Zero)
                .OrderByDescending(x => x.FechaCreacion)
                .ToList();
        }
    }
}
