/*
 * Provides the GenericService operations for TipoUsuario on top of the injected repository, and
 * also holds that repository and a mapper in fields.
 */
using AutoMapper;
using BusinessLayer.Generico;
using DataLayer;
using Domain;

namespace BusinessLayer
{
    public class TipoUsuarioService :GenericService<TipoUsuario>, ITipoUsuarioService
    {
        private readonly ITipoUsuarioRepository _tipoUsuarioRepository;
        private readonly IMapper _mapper;
        public TipoUsuarioService(ITipoUsuarioRepository tipoUsuarioRepository, IMapper mapper) : base(tipoUsuarioRepository)
        {
            _tipoUsuarioRepository = tipoUsuarioRepository;
            _mapper = mapper;
        }
    }
}
