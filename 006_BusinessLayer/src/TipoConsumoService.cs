/*
 * Gives TipoConsumo entities the GenericService operations by passing its repository to the base
 * constructor, and keeps the repository and mapper in private fields.
 */
using AutoMapper;
using Domain;
using BusinessLayer.Generico;
using DataLayer;

namespace BusinessLayer
{
    public class TipoConsumoService :GenericService<TipoConsumo>, ITipoConsumoService
    {
        private readonly ITipoConsumoRepository _tipoConsumoRepository;
        private readonly IMapper _mapper;
        public TipoConsumoService(ITipoConsumoRepository tipoConsumoRepository, IMapper mapper) : base(tipoConsumoRepository)
        {
            _tipoConsumoRepository = tipoConsumoRepository;
            _mapper = mapper;
        }
    }
}
