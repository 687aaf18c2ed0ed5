/*
 * Serves read-only lists of credit states projected to EstadoCreditoDTOView, each split by its
 * Aplica code. Every list keeps the rows coded "T" plus the rows of its own code. So a "T" state
 * appears in all three lists, while a row with any other code appears in none. Each list is
 * materialised with ToList before it is returned.
 */
using AutoMapper;
using BusinessLayer;
using DataLayer;
using Domain;
using Domain.DTOs.EstadoCredito;
using Domain.Utils;
using Microsoft.Extensions.Configuration;

namespace BusinessLayer
{
    public class EstadoCreditoService : Generico.GenericService<EstadoCredito>, IEstadoCreditoService
    {
        private readonly IEstadoCreditoRepository _estadoCreditoRepository;
        private readonly IMapper _mapper;

        public EstadoCreditoService(IEstadoCreditoRepository estadoCreditoRepository, IMapper mapper) : base(estadoCreditoRepository)
        {
            _estadoCreditoRepository = estadoCreditoRepository;
            _mapper = mapper;
        }

        public async Task<EstadoCreditoDTOView> GetBy(Guid id)
        {
            return await _estadoCreditoRepository.GetByProjected<EstadoCreditoDTOView>(id);
        }

        /// <summary>
        /// Example: states coded T, CR and DC give T and CR here.
        /// </summary>
        public IEnumerable<EstadoCreditoDTOView> GetAllCredito()
        {
            var consulta = _estadoCreditoRepository.GetAllProjected<EstadoCreditoDTOView>()
                                                   .Where(x => x.Aplica == "T" || x.Aplica == "CR")
                                                   .ToList();

            return consulta;
        }

        /// <summary>
        /// Same rule with the code "DC": T and DC rows are kept.
        /// </summary>
        public IEnumerable<EstadoCreditoDTOView> GetAllDetalleConsumo()
        {
            var consulta = _estadoCreditoRepository.GetAllProjected<EstadoCreditoDTOView>()
                                                   .Where(x => x.Aplica == "T" || x.Aplica == "DC")
                                                   .ToList();

            return consulta;
        }

        /// <summary>
        /// Same rule with the code "CT".
        /// </summary>
        public IEnumerable<EstadoCreditoDTOView> GetAllCobroTrabajadores()
        {
            var consulta = _estadoCreditoRepository.GetAllProjected<EstadoCreditoDTOView>()
                                                   .Where(x => x.Aplica == "T" || x.Aplica == "CT")
                                                   .ToList();

            return consulta;
        }
    }
}
