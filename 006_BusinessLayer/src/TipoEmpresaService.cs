/*
 * Provides the GenericService operations for TipoEmpresa by handing its repository to the base
 * class, and keeps the repository and mapper in private fields.
 */
using AutoMapper;
using BusinessLayer.Generico;
using DataLayer;
using Domain;

namespace BusinessLayer
{
    public class TipoEmpresaService : GenericService<TipoEmpresa>, ITipoEmpresaService
    {
        private readonly ITipoEmpresaRepository _tipoEmpresaRepository;
        private readonly IMapper _mapper;
        public TipoEmpresaService(ITipoEmpresaRepository tipoEmpresaRepository, IMapper mapper) : base(tipoEmpresaRepository)
        {
            _tipoEmpresaRepository = tipoEmpresaRepository;
            _mapper = mapper;
        }
    }
}
